using System;

namespace Talvania
{
    /// <summary>
    /// A platform's gaming network service (Google Play Games, Game Center).
    /// </summary>
    public interface IGamingNetworkAdapter
    {
        bool IsAuthenticated { get; }

        /// <summary>
        /// The signed-in player's id, or null while signed out.
        /// </summary>
        string PlayerId { get; }

        void Init();

        /// <summary>
        /// Calls back with true once the player is signed in, false when sign-in fails.
        /// </summary>
        void SignIn(Action<bool> onFinished);

        void SignOut();

        void ShowAchievementsUI();

        void ReportProgress(string identifier, int progress, int goal);
    }
}
