/*
 * Leaderboards popup with guild and player ranking tabs. Opening it resets the tabs and starts
 * LeaderboardsService, or waits on a request that is already running. A preloader covers the tabs
 * until the service succeeds, when both tabs redraw, or fails, when an offline label appears.
 * Handlers are removed after either outcome and on close, so later results do nothing. Close takes
 * two steps from a guild's detail view: the first goes back to the list.
 */
using UnityEngine;

public class UILeaderboards : UIPopUpBase
{
    public const string ASSET_NAME = "UILeaderboards";

    private const string TOP_GUILDS_TAB_KEY = "RANKINGS_TOP_GUILDS_TAB";
    private const string TOP_PLAYERS_TAB_KEY = "RANKINGS_TOP_PLAYERS_TAB";

    [SerializeField]
    private Transform positionHelper = null;
    [SerializeField]
    private UITabsView tabsViewPrefab = null;
    [SerializeField]
    private UIRankingGuildsTab topGuildsTabPrefab = null;
    [SerializeField]
    private UIRankingPlayersTab topPlayersTabPrefab = null;
    [SerializeField]
    private UILabel offlineServerLabel = null;

    private UITabsView tabsView = null;
    private UIRankingGuildsTab topGuildsTab = null;
    private UIRankingPlayersTab topPlayersTab = null;
    private LeaderboardsService leaderboardService=null ;
    private UIPreloader preloader=null;

    public override bool IsVisible
    {
        get
        {
            return base.IsVisible;
        }
        set
        {
            // Base visibility is set before the tabs are reset and the service is started.
            base.IsVisible = value;
            if (value)
            {
                ResetTabs();
                // A load that is already running is not restarted; the popup subscribes to its
                // result instead.
                if (!leaderboardService.isLoadingService)
                {
                    CallService();
                }
                else
                {
                    preloader.IsVisible = true;
                    // Removing each handler before adding it keeps exactly one subscription, even
                    // if the popup is opened several times during one load.
                    leaderboardService.FailedEvent -= OnServiceFailed;
                    leaderboardService.SucceededEvent -= OnServiceSucceeded;
                    leaderboardService.FailedEvent += OnServiceFailed;
                    leaderboardService.SucceededEvent += OnServiceSucceeded;
                }
            }
        }
    }

    public override bool AlwaysOpen
    {
        get
        {
            // The popup counts as always open while a guild's details are shown with the back
            // button active.
            return topGuildsTab.IsBackButtonActive;
        }
    }
    protected override void Awake()
    {
        offlineServerLabel.gameObject.SetActive(false);
        // The preloader and service are created before base.Awake, so both exist for any later
        // visibility change.
        preloader = Locator.PreloaderFactory.CreatePreloaderInstance(transform);
        leaderboardService = new LeaderboardsService();
        base.Awake();
    }

    protected override void InitializeComponents()
    {
        InitializeTabs();
        base.InitializeComponents();
    }

    private void CallService()
    {
        preloader.IsVisible = true;
        leaderboardService.StartService(this);
        leaderboardService.FailedEvent += OnServiceFailed;
        leaderboardService.SucceededEvent += OnServiceSucceeded;
    }

    void OnServiceSucceeded(ServiceBase baseS)
    {
        // The tabs redraw only if the popup is still open, but the handlers are removed either
        // way.
        if (this.isVisible)
        {

            preloader.IsVisible = false;
            topGuildsTab.OnDisplay();
            topPlayersTab.OnDisplay();
        }
        leaderboardService.FailedEvent -= OnServiceFailed;
        leaderboardService.SucceededEvent -= OnServiceSucceeded;
    }

    private void ResetTabs()
    {
        offlineServerLabel.gameObject.SetActive(false);
        tabsView.Manager.EnableActiveTabs();
        // Tab 0 is the top-guilds tab, so every opening starts there.
        tabsView.Manager.SelectedTab = 0;
    }

    protected override void OnCloseButtonPressed(IPressable button)
    {
        // Collapses any open guild details and drops pending result handlers before the base close
        // runs.
        topGuildsTab.ChangeInfoVisibility(false);
        leaderboardService.FailedEvent -= OnServiceFailed;
        leaderboardService.SucceededEvent -= OnServiceSucceeded;
        base.OnCloseButtonPressed(button);
    }

    private void OnServiceFailed(ServiceBase baseS)
    {
        // A failed load leaves the tabs as they were and shows the offline message.
        offlineServerLabel.gameObject.SetActive(true);
        preloader.IsVisible = false;
        leaderboardService.FailedEvent -= OnServiceFailed;
        leaderboardService.SucceededEvent -= OnServiceSucceeded;
    }
    #region Tabs

    private void InitializeTabs()
    {
        // The tabs view is made only once. InstantiateTabs needs it, because each tab registers
        // with its manager.
        if (tabsView == null && tabsViewPrefab != null)
        {
            tabsView = InstantiatePrefab(tabsViewPrefab);
        }

        InstantiateTabs();
    }

    private void InstantiateTabs()
    {
        InstantiateTopGuildsTab();
        InstantiateTopPlayersTab();
    }

    private void InstantiateTopGuildsTab()
    {
        if (topGuildsTabPrefab != null && topGuildsTab == null)
        {
            topGuildsTab = InstantiatePrefab(topGuildsTabPrefab);
            topGuildsTab.gameObject.SetActive(false);
            topGuildsTab.ViewGuildButtonPressed += OnGuildTabViewGuildButtonPressed;
            topGuildsTab.BackButtonPressed += OnGuildTabBackButtonPressed;
            // Guilds go in slot 0 and players in slot 1, with titles localized from the keys
            // above.
            tabsView.Manager.SetTab(0, topGuildsTab, UITools.GetLocalizedCopy(TOP_GUILDS_TAB_KEY));
        }
    }

    private void OnGuildTabBackButtonPressed()
    {
        tabsView.Manager.EnableActiveTabs();
    }

    private void OnGuildTabViewGuildButtonPressed()
    {
        // The other tab is disabled while a guild is being viewed, and the back button re-enables
        // it.
        tabsView.Manager.DisableNonSelectedTabs();
    }

    private void InstantiateTopPlayersTab()
    {
        if (topPlayersTabPrefab != null && topPlayersTab == null)
        {
            topPlayersTab = InstantiatePrefab(topPlayersTabPrefab);
            topPlayersTab.gameObject.SetActive(false);
            tabsView.Manager.SetTab(1, topPlayersTab, UITools.GetLocalizedCopy(TOP_PLAYERS_TAB_KEY));
        }
    }

    private T InstantiatePrefab<T>(T prefab) where T : MonoBehaviour
    {
        T instance = Instantiate(prefab) as T;
        // The tabs view and every tab are parented under positionHelper at its local origin.
        instance.transform.parent = positionHelper.transform;
        instance.transform.localPosition = Vector3.zero;
        return instance;
    }

    #endregion

    public override void Close()
    {
        CloseMenuPopup();

        // For example, with a guild open and its back button shown, the first Close hides the
        // details and re-enables the tabs. The second Close then closes the popup.
        if (topGuildsTab.IsBackButtonActive)
        {
            topGuildsTab.ChangeInfoVisibility(false);
            OnGuildTabBackButtonPressed();
        }
        else
        {
            base.Close();
        }
    }

    private void CloseMenuPopup()
    {
        // Without a kingdom UI there is no guild menu to hide, so this step is skipped.
        var uiForTown = Locator.UIForMyTown;
        if (uiForTown != null)
        {
            var uiGuildPopUpMenu = uiForTown.ServiceLocator.GetService<UIGuildPopUpMenu>();
            uiGuildPopUpMenu.IsVisible = false;
        }
    }
}
