/// <summary>
/// Base navigation for guild members, with their own guild in tab 0 and guild search in tab 1.
/// Viewing a searched guild puts the info view in tab 1 with a back button. Going back restores
/// search, reloads the player's own guild into the info view and selects tab 0. Leaving asks for
/// confirmation; once accepted it tracks the event and sends a leave message to the chat.
/// </summary>
public abstract class UIGuildMemberNav : UIGuildNav
{
	
	private const string MY_GUILD_TITLE = "GUILD_MY_GUILD_TITLE";
	private const string SEARCH_TITLE = "GUILD_SEARCH_TITLE";
	
	protected UIGuildInfo infoContent; 
	private UIGuildSearch searchContent; 
	
	public UIGuildMemberNav(UITabsManager tabs, IPressable backBtn, UIGuildContents contents, IGuildMemberInfo member):base(tabs, backBtn, member)
	{
		this.infoContent = contents.GuildInfo; 
		this.searchContent = contents.SearchGuild; 
		contents.SearchGuild.ViewSearchedGuild = ConfigureSearchDetailTab; 
		contents.GuildInfo.LeaveButtonPressed = OnLeave; 
	}
	
	#region Public Methods 
	public override void SetDefaultLayout ()
	{
		DeactivateBackButton(); 
		ConfigureMyGuildTab();
		ConfigureSearchTab(); 
		searchContent.Refresh();
		
		tabs.SelectedTab = 0; 
	}
	#endregion 
	#region Configure Tabs 
	
	protected void ConfigureMyGuildTab()
	{
		DeactivateBackButton(); 
		tabs.SetTab(0, infoContent, UITools.GetLocalizedCopy(MY_GUILD_TITLE) ); 
		infoContent.Refresh(member.GuildId); 
	}
	
	private void OnBackViewGuildSearch() 
	{
		ConfigureSearchTab(); 
		
		// Tab 0 uses the same info view, so after it showed a searched guild it must be reloaded
		// with the player's own guild.
		infoContent.Refresh(member.GuildId);
		tabs.SelectedTab = 0; 
	}
		
	private void ConfigureSearchTab()
	{
		DeactivateBackButton(); 
		tabs.SetTab(1, searchContent, UITools.GetLocalizedCopy(SEARCH_TITLE)); 
	}
	
	private void ConfigureSearchDetailTab(string guildId)
	{
		ActivateBackButton(OnBackViewGuildSearch);
		tabs.SetTab(1, infoContent); 
		infoContent.Refresh(guildId); 
	}
	
	
	
	
	
	#endregion 
	
	#region Callbacks 
	protected virtual void OnLeave ()
	{		
		ShowLeaveConfirmationPopUp();
	}
	

	
	private void OnLeaveConfirmed()
	{
		TrackerForLeave ();
		Locator.Chat.Send(new LeaveMessage(DragonSessionInformation.Instance.UserId));
	}
	
	private void TrackerForLeave ()
	{
		TrackerForGuild guildTracker = new TrackerForGuild (Locator.TrackingAPI);
		guildTracker.Leave ();
	}
	
	private void ShowLeaveConfirmationPopUp ()
	{
		PopUpData data = Locator.Messages.LeaveGuildConfirm; 
		// The accept callback is set on the PopUpData from Locator.Messages right before the
		// pop-up is shown.
		data.acceptButton.pressCallback = OnLeaveConfirmed;
		Locator.PopUp.Show(data);
	}
	#endregion 
}
