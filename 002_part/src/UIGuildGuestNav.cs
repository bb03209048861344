/// <summary>
/// Tab navigation for a player outside any guild, with three tabs: a guild list to join, guild
/// search and guild creation. Choosing a guild from the list or from search puts the guild info
/// view in that tab and turns on the back button, which restores the tab it came from. Joining
/// tracks the event and sends a join message. Creating a guild sends a register message with the
/// client's current language.
/// </summary>
public class UIGuildGuestNav : UIGuildNav
{
	
	private const string JOIN_TITLE = "GUILD_JOIN_TITLE"; 
	private const string SEARCH_TITLE = "GUILD_SEARCH_TITLE"; 
	private const string CREATE_TITLE = "GUILD_CREATE_TITLE"; 
	
	private UIGuildInfo infoContent; 
	private UIListOfGuilds listContent; 
	private UIGuildSearch searchContent; 
	private UIGuildEdition editContent; 
	
	public UIGuildGuestNav(UITabsManager tabs, IPressable backBtn, UIGuildContents contents, IGuildMemberInfo member):base(tabs, backBtn, member)
	{	
		this.infoContent = contents.GuildInfo;
		this.listContent = contents.ListOfGuilds; 
		this.searchContent = contents.SearchGuild;
		this.editContent = contents.EditGuild; 		
		// Plain property assignments, so they replace any callbacks already set on these contents
		// by another navigation.
		contents.SearchGuild.ViewSearchedGuild = ConfigureSearchDetailTab; 
		contents.ListOfGuilds.ViewButtonPressed = ConfigureJoinDetailTab; 
		contents.GuildInfo.JoinButtonPressed = OnJoinEnded;
		contents.EditGuild.GuildCreated =OnCreated;
	}
	
	protected override int ActiveTabsCount 
	{
		get { return 3; }
	}
	
	#region Public Methods 
	
	public override void SetDefaultLayout ()
	{
		DeactivateBackButton(); 
		ConfigureJoinTab(); 
		ConfigureCreateTab(); 
		ConfigureSearchTab(); 
		listContent.Refresh();
		searchContent.Refresh(); 	
		// The create tab is configured before search but sits at index 2, so the tab order is
		// join, search, create.
		tabs.SelectedTab = 0; 
	}
	
	#endregion 
	
	#region Configure Tabs 
	private void ConfigureJoinTab()
	{
		DeactivateBackButton(); 
		tabs.SetTab(0, listContent, UITools.GetLocalizedCopy(JOIN_TITLE));
	}
	
	private void ConfigureJoinDetailTab(string guildId)
	{
		ActivateBackButton(ConfigureJoinTab); 
		tabs.SetTab(0, infoContent); 
		infoContent.Refresh(guildId); 
	}
	
	private void ConfigureSearchTab()
	{
		DeactivateBackButton(); 
		tabs.SetTab(1, searchContent, UITools.GetLocalizedCopy(SEARCH_TITLE));
	}
	
	private void ConfigureSearchDetailTab(string guildId)
	{
		ActivateBackButton(ConfigureSearchTab); 
		tabs.SetTab(1, infoContent); 
		
		infoContent.Refresh(guildId); 
	}
	
	
	private void ConfigureCreateTab()
	{
		string title = UITools.GetLocalizedCopy(CREATE_TITLE); 
		tabs.SetTab(2, editContent, title ); 
	}
	
	#endregion 
	#region Callbacks 
	private void OnCreated(string guildId)
	{
		string currentLang = Locator.LangClient.CurrentLang.ToString(); 
		// The new guild is registered with the chat using the player's id, the new guild id and
		// the current language as text.
		Locator.Chat.Send(new RegisterMessage(DragonSessionInformation.Instance.UserId, guildId, currentLang));
		
	}
	
	private void OnJoinEnded(string guildId)
	{
		TrackerJoined ();
		Locator.Chat.Send(new JoinMessage(DragonSessionInformation.Instance.UserId, guildId));
	}
	
	private void TrackerJoined ()
	{
		TrackerForGuild guildTracker = new TrackerForGuild (Locator.TrackingAPI);
		guildTracker.Join ();
	}
	#endregion 
}
