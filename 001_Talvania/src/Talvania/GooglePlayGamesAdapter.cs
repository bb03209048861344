using System;
using Talvania.Utils;

namespace Talvania
{
    /// <summary>
    /// Google Play Games. The Play Games plug-in is not part of this build, so the player stays
    /// signed out: sign-in answers false and nothing is shown or reported.
    /// </summary>
    public class GooglePlayGamesAdapter : IGamingNetworkAdapter
    {
        public bool IsAuthenticated
        {
            get { return false; }
        }

        public string PlayerId
        {
            get { return null; }
        }

        public void Init()
        {
            Logger.Log("Google Play Games is not available", DebugLogType.Achievement);
        }

        public void SignIn(Action<bool> onFinished)
        {
            Logger.Log("Google Play Games sign-in: signed out", DebugLogType.Achievement);
            onFinished(false);
        }

        public void SignOut()
        {
        }

        public void ShowAchievementsUI()
        {
        }

        public void ReportProgress(string identifier, int progress, int goal)
        {
        }
    }
}
