/*
 * Button that opens the leaderboards window, fetching it from the kingdom UI's service locator on
 * every press.
 */
using UnityEngine;

public class UILeaderboardButton : UIButtonBase
{
    private UILeaderboards LeaderboardWindow
    {
        get
        {
            return Locator.UIForMyTown.ServiceLocator.GetService<UILeaderboards>();
        }
    }

    protected override void OnButtonPressed()
    {
        LeaderboardWindow.IsVisible = true;
        base.OnButtonPressed();
    }

}
