namespace Talvania
{
    /// <summary>
    /// One milestone of an achievement: the player's progress towards its goal, whether its reward
    /// was claimed, and the reward it gives in the game.
    /// </summary>
    public class Achievement : IAchievement
    {
        /// <summary>
        /// The event type and the gaming network's reward come with the milestone's data; the
        /// gaming network keeps its points itself, so they are not kept here.
        /// </summary>
        public Achievement(string name, string id, string identifier, string eventType, int progress, int goal,
            IAchievementReward gameReward, IAchievementReward gamingNetworkReward, bool isClaimed)
        {
            Name = name;
            Id = id;
            Identifier = identifier;
            Progress = progress;
            Goal = goal;
            GameReward = gameReward;
            IsClaimed = isClaimed;
        }

        public string Name { get; private set; }

        public string Id { get; private set; }

        public string Identifier { get; private set; }

        public int Progress { get; set; }

        public int Goal { get; private set; }

        public bool IsUnlocked
        {
            get { return Progress >= Goal; }
        }

        public bool IsClaimed { get; private set; }

        public IAchievementReward GameReward { get; private set; }
    }
}
