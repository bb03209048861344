/*
 * Hosts the chat popup with a global tab and a guild tab, and keeps their layout in step with the
 * chat connection and the user's guild membership. The tab prefabs are instantiated once under
 * positionHelper during InitializeComponents. Two sets of handlers listen to connection and
 * user-state changes. The Under ones clear the guild tab when offline or when membership changed.
 * The others, added when the popup becomes visible, rebuild the tab layout through a UINav picked
 * by GetNav. Hiding deregisters both sets and hides both tabs.
 */
using UnityEngine;

public class UIChat : UIPopUpBase 
{
    public const string ASSET_NAME = "UIChat";
    
    [SerializeField] Transform positionHelper;

    [SerializeField] UITabsView tabsViewPrefab;

    [SerializeField] UIChatGuild guildChatTabPrefab;
    [SerializeField] UIChatGlobal globalChatTabPrefab;
    
    [SerializeField] UILabel offlineLabel;

    UITabsView tabsView;

    UIChatGuild guildChatTab;
    UIChatGlobal globalChatTab;

    /// <summary>
    /// Guild id recorded at the last DisplayTabs; CheckGuildTab compares against it to notice a
    /// guild change.
    /// </summary>
    string lastGuildId;

    public override bool IsVisible
    {
        get { return isVisible; }
        set 
        {
            base.IsVisible = value;
            if (value)
            {
                PrepareDisplay();
            }
            else
            {
                StopDisplay();
            }
        }
    }

    IChat Chat
    {
        get { return Locator.Chat; }
    }

    string GuildId
    {
        get { return DragonGlobalParams.Instance.CurrentGuildMemberInfo.guildId; }
    }

    bool IsGuildMember
    {
        get
        {
            return
                DragonGlobalParams.Instance.CurrentGuildMemberInfo.Type != GuildMemberType.NoMember
                && DragonGlobalParams.Instance.CurrentGuildMemberInfo.Type != GuildMemberType.Invalid;
        }
    }

    protected override void InitializeComponents()
    {
        InitializeTabs();
        
        base.InitializeComponents();
    }

    void Start()
    {
        RegisterHandlersUnder();
    }
    
    void InitializeTabs()
    {
        if(tabsView == null && tabsViewPrefab != null)
        {
            // Created only once; later calls keep the existing instance.
            tabsView = InstantiatePrefab(tabsViewPrefab);
        }
        InstantiateTabs();
    }
    
    void InstantiateTabs()
    {
        if(guildChatTabPrefab != null && guildChatTab == null)
        {
            guildChatTab = InstantiatePrefab(guildChatTabPrefab);
            guildChatTab.gameObject.SetActive(false);
        }
        
        if(globalChatTabPrefab != null && globalChatTab == null)
        {
            globalChatTab = InstantiatePrefab(globalChatTabPrefab);
            globalChatTab.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Clones the prefab under positionHelper and places it 11 units below the helper's origin.
    /// </summary>
    T InstantiatePrefab<T>(T prefab) where T : MonoBehaviour
    {
        var go = (MonoBehaviour.Instantiate(prefab) as T);
        go.transform.parent = positionHelper.transform;
        go.transform.localPosition = new Vector3(0, -11f, 0);

        return (T)go;
    }
    
    void PrepareDisplay()
    {
        RegisterHandlers();
        DisplayContents();
        DisplayTabs();
    }

    void StopDisplay()
    {
        DeregisterHandlers();
        guildChatTab.Hide();
        globalChatTab.Hide();
    }

    /// <summary>
    /// Added in Start and again after resuming; DeregisterHandlers removes these together with the
    /// display handlers.
    /// </summary>
    void RegisterHandlersUnder()
    {
        if (Chat != null)
        {
            Chat.ConnectionStateChanged += HandleStateChangedUnder;

            INotificationHandler notificationHandler2 = Chat.NotificationHandler;
            notificationHandler2.UserStateChanged += HandleStateChangedUnder;
        }
    }
    
    void RegisterHandlers()
    {
        if (Chat != null)
        {
            Chat.ConnectionStateChanged += HandleStateChanged;

            INotificationHandler notificationHandler = Chat.NotificationHandler;
            notificationHandler.UserStateChanged += HandleStateChanged;
        }
    }

    void DeregisterHandlers()
    {
        if (Chat != null)
        {
            Chat.ConnectionStateChanged -= HandleStateChanged;

            INotificationHandler notificationHandler = Chat.NotificationHandler;
            notificationHandler.UserStateChanged -= HandleStateChanged;
            
            Chat.ConnectionStateChanged -= HandleStateChangedUnder;

            INotificationHandler notificationHandler2 = Chat.NotificationHandler;
            notificationHandler2.UserStateChanged -= HandleStateChangedUnder;
        }
    }

    void HandleStateChangedUnder()
    {
        // Unity's overloaded null check is true once this component is destroyed, so a late event
        // does nothing.
        if (this != null)
        {
            if (Chat != null && Chat.IsConnected)
            {
                // When connected, the guild tab is cleared only if membership or the guild
                // changed; when offline it is always cleared.
                CheckGuildTab();
            }
            else
            {
                ClearWindows();
            }
        }
    }
    
    void OnApplicationPause(bool isPause)
    {
        if(isPause)
        {
            guildChatTab.Hide();
            globalChatTab.Hide();
            
            DeregisterHandlers();
        }
        else
        {
            // Resuming waits half a second before re-registering; Invoke needs the method name as
            // a string.
            Invoke(Helpers.NameOf(UnPauseApplication), 0.5f);
        }
    }
    
    void UnPauseApplication()
    {
       RegisterHandlersUnder();
       // Display handlers and tabs only come back if the popup was visible.
       if (isVisible)
       {
          DisplayTabs();
          RegisterHandlers();
       }
    }
    
    void DisplayTabs()
    {
        // The check runs before lastGuildId is updated, so a guild change since the last display
        // clears the guild tab before Display reloads it.
        CheckGuildTab();
        lastGuildId = GuildId;

        guildChatTab.Display();
        globalChatTab.Display();
    }

    protected override void OnDestroy()
    {
        StopDisplay();

        base.OnDestroy();
    }

    void HandleStateChanged()
    {
        if (this != null)
        {
            // Delayed by 0.1 seconds, so the layout is rebuilt from the chat state at that moment,
            // not at the event.
            Invoke(Helpers.NameOf(DisplayContents), 0.1f);
        }
    }
    
    void CheckGuildTab()
    {
        // Example: the user moves from guild A to guild B; lastGuildId A differs from B, so the
        // tab is cleared.
        if (!IsGuildMember || lastGuildId != GuildId)
        {
            guildChatTab.Clear();
        }
    }

    void DisplayContents()
    {
        UINav nav = GetNav();
        nav.SetDefaultLayout();
    }
    
    /// <summary>
    /// Connected members get guild and global tabs, connected non-members get the guest layout, and
    /// disconnected users get a nav with no active tabs. The offline label is toggled only while
    /// visible.
    /// </summary>
    UINav GetNav()
    {
        if (Chat.IsConnected)
        {
            if (isVisible)
            {
                offlineLabel.gameObject.SetActive(false);
            }

            if (IsGuildMember)
            {
                return new UIChatMemberNav(tabsView.Manager, globalChatTab, guildChatTab);
            }
            
            return new UIChatGuestNav(tabsView.Manager, globalChatTab);
        }
     
        if (isVisible)
        {
            offlineLabel.gameObject.SetActive(true);
        }

        return new UIChatOfflineNav(tabsView.Manager);
    }
    
    void ClearWindows()
    {
        guildChatTab.Clear();
    }
    
    public override void Close()
    {
        CloseMenuPopup();
        
        base.Close();
    }

    void CloseMenuPopup()
    {
        // The chat options popup is a service of the town UI and is hidden here along with the
        // chat window.
        var frame = Locator.UIForMyTown;
        if (frame != null)
        {
            var popUp = frame.ServiceLocator.GetService<UIChatPopUpMenu>();
            popUp.IsVisible = false;
        }
    }
}
