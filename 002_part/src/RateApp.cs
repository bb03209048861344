using UnityEngine;

/// <summary>
/// When to ask the player to rate the game: from the castle reaching a given level on, the
/// request waits (kept on the device) until My Kingdom can show it.
/// </summary>
public class RateApp
{
    public const int CASTLE_LEVEL_TO_START_ASKING_FOR_RATE = 3;

    private const string SHOULD_ASK_FOR_RATE_KEY = "RateApp.ShouldAskForRate";

    public bool ShouldAskForRate
    {
        get { return PlayerPrefs.GetInt(SHOULD_ASK_FOR_RATE_KEY, 0) == 1; }
        set
        {
            PlayerPrefs.SetInt(SHOULD_ASK_FOR_RATE_KEY, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Shows the rating pop-up once for a waiting request; the pop-up may set the request again to
    /// ask later.
    /// </summary>
    public void TryAskForRate()
    {
        DragonUIForMyKingdomBase ui = Locator.UIForMyTown as DragonUIForMyKingdomBase;
        if (ShouldAskForRate && ui != null)
        {
            ShouldAskForRate = false;
            ui.ShowPopUpRateApp();
        }
    }
}
