/// <summary>
/// When the kingdom loads, shows main-menu banners and then requests a reward through
/// RalratiaManager.
/// </summary>
public class RalratiaAtMyKingdom
{
    public void OnKingdomLoaded()
    {
        RalratiaManager.Instance.ShowBannersForMainMenu();
        RalratiaManager.Instance.Platform.RequestReward();
    }
}
