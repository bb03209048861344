using Talvania.Utils;

/// <summary>
/// Calls to the Ralratia plug-in on the device.
/// </summary>
public class RalratiaPlatform
{
    /// <summary>
    /// The device's id on the platform; the server knows the player's account by it.
    /// </summary>
    public string GetUUID()
    {
        return UnityToAndroid.getUUID();
    }

    public void HideOfferButton()
    {
        UnityToAndroid.showOfferButton(false);
    }

    /// <summary>
    /// Asks the platform for the player's pending gift; the plug-in answers through its listener.
    /// </summary>
    public void RequestReward()
    {
        UnityToAndroid.requestRalratiaGift();
    }

    /// <summary>
    /// The plug-in has no offer wall of its own to open; its offer button is shown instead.
    /// </summary>
    public void ShowOfferwall()
    {
        Logger.Log("Ralratia offers", DebugLogType.Startup);
        UnityToAndroid.showOfferButton(true);
    }
}
