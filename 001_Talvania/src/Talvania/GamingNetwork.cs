using System.Collections.Generic;

namespace Talvania
{
    /// <summary>
    /// The player's gaming network account: sign-in, sign-out and the achievements reported to it.
    /// Every time a player signs in, the achievements take the player's progress and are reported.
    /// </summary>
    public abstract class GamingNetwork
    {
        private IGamingNetworkAdapter adapter;
        private List<IAchievement> achievements = new List<IAchievement>();
        private string playerId;

        protected GamingNetwork(IGamingNetworkAdapter adapter)
        {
            this.adapter = adapter;
        }

        public bool IsAuthenticated
        {
            get { return adapter.IsAuthenticated; }
        }

        public void Init()
        {
            adapter.Init();
            adapter.SignIn(OnSignInFinished);
        }

        /// <summary>
        /// A player who signed in or switched accounts outside the game gets the achievements
        /// reported again.
        /// </summary>
        public void CheckGamingNetworkId()
        {
            string currentId = adapter.IsAuthenticated ? adapter.PlayerId : null;
            if (currentId != playerId)
            {
                playerId = currentId;
                if (playerId != null)
                {
                    ReportAchievements();
                }
            }
        }

        /// <summary>
        /// Signs out a signed-in player, and signs in a signed-out one.
        /// </summary>
        public void TryChangeUserConnection()
        {
            if (adapter.IsAuthenticated)
            {
                adapter.SignOut();
                playerId = null;
            }
            else
            {
                adapter.SignIn(OnSignInFinished);
            }
        }

        public void ShowUI()
        {
            if (adapter.IsAuthenticated)
            {
                adapter.ShowAchievementsUI();
            }
            else
            {
                adapter.SignIn(OnSignInFinished);
            }
        }

        /// <summary>
        /// A milestone registered again under the same Id replaces the earlier one.
        /// </summary>
        public void RegisterAchievement(IAchievement achievement)
        {
            achievements.RemoveAll(delegate(IAchievement a) { return a.Id == achievement.Id; });
            achievements.Add(achievement);
        }

        protected IAchievement Find(string identifier)
        {
            return achievements.Find(delegate(IAchievement a) { return a.Identifier == identifier; });
        }

        /// <summary>
        /// Copies the player's stored progress onto the registered achievements.
        /// </summary>
        public abstract void UpdateAchievementsProgress();

        private void OnSignInFinished(bool signedIn)
        {
            if (signedIn)
            {
                playerId = adapter.PlayerId;
                ReportAchievements();
            }
        }

        private void ReportAchievements()
        {
            UpdateAchievementsProgress();
            foreach (IAchievement achievement in achievements)
            {
                adapter.ReportProgress(achievement.Id, achievement.Progress, achievement.Goal);
            }
        }
    }
}
