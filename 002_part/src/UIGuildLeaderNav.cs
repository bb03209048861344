/// <summary>
/// Navigation for a guild leader: the member tabs plus a send-message tab at index 2. An edit view
/// can replace the guild info in tab 0, with a back button to return, and after an edit is saved
/// the guild tab is rebuilt and reloaded. Leaving is refused with an alert unless the leader is the
/// only member.
/// </summary>
public class UIGuildLeaderNav : UIGuildMemberNav
{
	
	private const string SEND_MESSAGE_TITLE = "GUILD_SEND_MESSAGE_TITLE"; 
	
	private UIGuildSendMessage sendMsgContent; 
	private UIGuildEdition editContent; 
	
	public UIGuildLeaderNav(UITabsManager tabs, IPressable backBtn, UIGuildContents contents, IGuildMemberInfo member):base(tabs, backBtn, contents, member)
	{
		this.sendMsgContent = contents.SendMessage; 
		this.editContent = contents.EditGuild; 
		contents.GuildInfo.EditButtonPressed = ConfigureEditTab; 
		contents.EditGuild.GuildEdited = OnGuildEdited; 

	}
	
	protected override int ActiveTabsCount 
	{
		get { return 3; }
	}
	
	private bool CanLeave 
	{
		// Uses the member count of the last loaded guild info. For example, 1 member allows
		// leaving, while 2 members show the alert.
		get { return infoContent.MemberCount == 1; }
	}
	
	#region Public methods 
	
	public override void SetDefaultLayout ()
	{
		ConfigureSendMsgTab(); 
		// The send-message tab is set before the base layout, which then fills tabs 0 and 1 and
		// selects tab 0.
		base.SetDefaultLayout ();
		 
	}
	
	#endregion 
	
	#region Configure Tabs 
	private void ConfigureSendMsgTab()
	{
		DeactivateBackButton(); 
		tabs.SetTab(2, sendMsgContent, UITools.GetLocalizedCopy(SEND_MESSAGE_TITLE));
	}
	
	private void ConfigureEditTab(GuildDetailedInfoContainer detailedData)
	{
		ActivateBackButton(ConfigureMyGuildTab);
		tabs.SetTab(0, editContent); 
		editContent.Show(detailedData); 		
	}
	#endregion 
	
	private void OnGuildEdited()
	{
		ConfigureMyGuildTab(); 
	}
	
	protected override void OnLeave ()
	{
		if(!CanLeave)
		{
			ShowUnableToLeaveAlert(); 
			return; 
		}
		
		base.OnLeave ();
	}
	
	private void ShowUnableToLeaveAlert ()
	{
		PopUpData pd = Locator.Messages.UnableToLeaveGuildMessage; 
		Locator.PopUp.Show(pd);
	}
	

}
