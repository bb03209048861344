/*
 * Guild pop-up that rebuilds its navigation for the current guild member each time it is shown or
 * the chat user or connection state changes. Awake sets up the tab contents and the tabs view, and
 * Start reads the current member and displays. Showing the pop-up registers chat handlers and adds
 * it to the pop-up behaviour; hiding it deregisters them and refreshes the town HUD contextual
 * bar. The navigation is the offline one when chat is disconnected; otherwise it is chosen by
 * member type.
 */
using System;
using Talvania.Utils;
using UnityEngine;

public class UIGuildOracle : UIPopUpBase
{
    public const string ASSET_NAME = "UIGuildOracle";

    #region serialized

    [SerializeField] private UIButtonBase backButton;
    [SerializeField] private UITabsView tabsPrefab;
    [SerializeField] private UIGuildContents contents;
    [SerializeField] private UILabel offlineLabel;

    #endregion

    private IGuildMemberInfo Member { get; set; }
    private IChat Chat
    {
        get
        {
            return Locator.Chat;
        }
    }
    UITabsView tabs;
    Action backDelegate;
    UIGuildNav nav;
    bool isShopClosing;
    public override bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            ChangeVisivility(value);
        }
    }
    public override bool AlwaysOpen
    {
        get
        {
            // isShopClosing keeps the pop-up reported as always open for 0.5 s after the edit shop
            // closes, as set in OnShopClose.
            return backButton.gameObject.activeSelf || isShopClosing;
        }
    }
    void ChangeVisivility(bool isVisible)
    {
        if (isVisible)
        {
            MyKingdomManagerBase.Instance.GuildServices.SetCaller(this);
        }
        gameObject.SetActive(isVisible);
        // With no Member yet, before Start runs, the else branch runs and deregisters handlers
        // even when showing. Start then registers them through PrepareDisplay.
        if (isVisible && Member != null)
        {
            PrepareDisplay();
        }
        else
        {
            DeregisterHandlers();
        }
        if (isVisible)
        {
            Locator.UIPopUpBehaviour.Add(this);
        }
        else
        {
            // Refresh contextual bar
            Locator.UIForMyTown.Hud.ContextualBar.Refresh();
        }
    }
    protected override void Awake()
    {
        contents.InstantiateObjects();
        InitializeTabContents();
        // The tabs view must exist before any Display call, because both nav builders read
        // tabs.Manager.
        tabs = Instantiate(tabsPrefab) as UITabsView;
        tabs.transform.parent = transform;
        base.Awake();
    }
    void Start()
    {
        Member = DragonGlobalParams.Instance.CurrentGuildMemberInfo;
        PrepareDisplay();
    }
    void InitializeTabContents()
    {
        contents.ListOfGuilds.DataProvider = MyKingdomManagerBase.Instance.GuildServices;
        contents.GuildInfo.DataProvider = MyKingdomManagerBase.Instance.GuildServices;
        contents.SearchGuild.DataProvider = MyKingdomManagerBase.Instance.GuildServices;
        
        contents.EditGuild.SetShopDelegate(null, OnShopClose);
    }
    void OnShopClose()
    {
        isShopClosing = true;
        IsVisible = true;
        Invoke(Helpers.NameOf(SetClosable), 0.5f);
    }
    void SetClosable()
    {
        isShopClosing = false;
    }
    void PrepareDisplay()
    {
        RegisterHandlers();
        Display();
    }
    void RegisterHandlers()
    {
        if (Chat != null)
        {
            // Both events lead to HandleStateChanged, which rebuilds the nav. Each += adds another
            // subscription, so every RegisterHandlers must be balanced by a DeregisterHandlers.
            Locator.Chat.NotificationHandler.UserStateChanged += HandleStateChanged;
            Locator.Chat.ConnectionStateChanged += HandleStateChanged;
        }
    }
    void DeregisterHandlers()
    {
        if (Chat != null)
        {
            Chat.NotificationHandler.UserStateChanged -= HandleStateChanged;
            Chat.ConnectionStateChanged -= HandleStateChanged;
        }
    }
    protected override void OnDestroy()
    {
        DeregisterHandlers();
        base.OnDestroy();
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            DeregisterHandlers();
        }
        else
        {
            // On resume, Unity's Invoke re-subscribes after a 0.5 s delay; on pause the
            // subscriptions are dropped at once.
            Invoke(Helpers.NameOf(RegisterHandlers), 0.5f);
        }
    }
    void HandleStateChanged()
    {
        Display();
    }
    void Display()
    {
        // The previous nav is destroyed before a new one is built, so only one nav is alive at a
        // time.
        if (nav != null)
        {
            nav.Destroy();
        }
        nav = GetNavigation();
        nav.SetDefaultLayout();
    }
    UIGuildNav GetNavigation()
    {
        if (Locator.Chat.IsConnected)
        {
            return GetOnlineNav();
        }
        return GetOfflineNav();
    }
    UIGuildNav GetOnlineNav()
    {
        // The offline label is toggled only while the pop-up is active.
        if (IsVisible)
        {
            offlineLabel.gameObject.SetActive(false);
        }
        switch (Member.Type)
        {
            // Unknown member types fall through to the guest nav, and officers share the regular
            // nav.
            default:
            case GuildMemberType.Guest:
                return new UIGuildGuestNav(tabs.Manager, backButton, contents, Member);
            case GuildMemberType.Regular:
            case GuildMemberType.Officer:
                return new UIGuildRegularNav(tabs.Manager, backButton, contents, Member);
            case GuildMemberType.Leader:
                return new UIGuildLeaderNav(tabs.Manager, backButton, contents, Member);
        }
    }
    UIGuildNav GetOfflineNav()
    {
        if (IsVisible)
        {
            offlineLabel.gameObject.SetActive(true);
        }
        return new UIGuildOfflineNav(tabs.Manager, backButton, Member);
    }
    public override void CloseAll()
    {
        backButton.gameObject.SetActive(false);
        base.CloseAll();
    }
    public override void Close()
    {
        // The guild member pop-up menu is hidden first. While the back button is shown, pressing
        // it steps back inside the pop-up instead of closing it.
        CloseMenuPopup();
        if (backButton.gameObject.activeSelf)
            backButton.OnPressedHandleEvent();
        else {
            base.Close();
        }
    }

    private void CloseMenuPopup() {
        var uiForMyTown = Locator.UIForMyTown;
        if(uiForMyTown != null) {
            var uiPopUpMenu = uiForMyTown.ServiceLocator.GetService<UIGuildPopUpMenu>();
            uiPopUpMenu.IsVisible = false;
        }
    }
}
