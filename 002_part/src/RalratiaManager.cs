using Talvania.Utils;
using UnityEngine;

/// <summary>
/// The Ralratia publishing platform: its banners, its terms, the device's id, rewards and whether
/// the player may buy. The start scene's object registers itself as Instance and is kept across
/// scenes.
/// </summary>
public class RalratiaManager : MonoBehaviour
{
    private const int MAIN_MENU_BANNER = 1015;
    private const int LOADING_BANNER = 1017;
    private const int LOGGED_IN = 1;

    public static RalratiaManager Instance { get; private set; }

    public RalratiaPlatform Platform { get; private set; }

    public RalratiaTerms Terms { get; private set; }

    /// <summary>
    /// Purchases go through the player's Ralratia Live account, so only a logged-in player may buy.
    /// </summary>
    public bool CanPurchase
    {
        get { return UnityToAndroid.isRalratiaLiveLogined() == LOGGED_IN; }
    }

    protected virtual void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Platform = new RalratiaPlatform();
            Terms = new RalratiaTerms();
            // The plug-in answers (a gift, for one) through this object.
            UnityToAndroid.setUnityListerner(gameObject);
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void ShowBannersForMainMenu()
    {
        Logger.Log("Ralratia banners for the main menu", DebugLogType.Startup);
        UnityToAndroid.showNewsBanner(true, MAIN_MENU_BANNER);
        UnityToAndroid.showRalratiaLiveButton(true);
        UnityToAndroid.showOfferButton(true);
    }

    public void ShowBannersForLoading()
    {
        Logger.Log("Ralratia banners for loading", DebugLogType.Startup);
        UnityToAndroid.showNewsBanner(true, LOADING_BANNER);
    }

    /// <summary>
    /// The offer button is left as it is; the platform hides it on its own.
    /// </summary>
    public void HideAllBanners()
    {
        UnityToAndroid.showNewsBanner(false, MAIN_MENU_BANNER);
        UnityToAndroid.showNewsBanner(false, LOADING_BANNER);
        UnityToAndroid.showRalratiaLiveButton(false);
    }
}
