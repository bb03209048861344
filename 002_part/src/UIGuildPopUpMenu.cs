/*
 * Context menu for one selected guild member. It shows only the rank actions the viewing player's
 * rank allows, sends the matching chat message when one is pressed, and resizes its background to
 * fit the shown buttons. Select must be called before SetupButtons, since the Can* checks and
 * UserId read SelectedMember. Promote and demote also show a confirmation pop-up with the member's
 * name and new localized rank; kick-out only sends and hides.
 */
using Talvania.Utils;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildPopUpMenu : UIGuildPopUpMenuBase {
	public const string ASSET_NAME = "UIGuildPopUpMenu";

	private const string GUILD_ORACLE_PROMOTE_KEY = "GUILD_ORACLE_PROMOTE";
	private const string GUILD_ORACLE_DEMOTE_KEY = "GUILD_ORACLE_DEMOTE";
	private const string GUILD_MEMBER_TYPE_Regular_KEY = "GUILD_MEMBER_TYPE_Regular";
	private const string GUILD_MEMBER_TYPE_Officer_KEY = "GUILD_MEMBER_TYPE_Officer";
	private const string GUILD_MEMBER_TYPE_Leader_KEY = "GUILD_MEMBER_TYPE_Leader";
	private const float VERTICAL_MARGIN = 16f;
	
	[SerializeField] private UIButtonForScroolList buttonPromoteLeader;
	[SerializeField] private UIButtonForScroolList buttonPromoteOfficer;
	[SerializeField] private UIButtonForScroolList buttonRemoveOfficer;
	[SerializeField] private UIButtonForScroolList buttonKickOut;
	private float backgroundHeight;
	private GuildMemberType myMemberType;

	#region Visible for tests

	protected override string UserId
	{
		get { return SelectedMember.MemberID;}
	}
	IGuildMemberItemDataForUI SelectedMember { get; set;}

	#endregion
	/// <summary>
	/// Only a leader can promote a non-leader to leader, promote a regular to officer or demote an
	/// officer. A leader can kick out any member, an officer only regulars. For example, an officer
	/// viewing a regular gets only the kick-out button from these four.
	/// </summary>
	bool CanPromoteLeader { get { return myMemberType == GuildMemberType.Leader && SelectedMember.MemberType != GuildMemberType.Leader; }}
	bool CanPromoteOfficer { get { return myMemberType == GuildMemberType.Leader && SelectedMember.MemberType == GuildMemberType.Regular; }}
	bool CanRemoveOfficer { get { return myMemberType == GuildMemberType.Leader && SelectedMember.MemberType == GuildMemberType.Officer; }}
	bool CanKickOut { get { return myMemberType == GuildMemberType.Leader || (myMemberType == GuildMemberType.Officer && SelectedMember.MemberType == GuildMemberType.Regular); }}

	protected override void RegisterDelegates ()
	{
		base.RegisterDelegates();
		buttonPromoteLeader.Pressed += OnButtonPromoteLeader;
		buttonPromoteOfficer.Pressed += OnButtonPromoteOfficer;
		buttonRemoveOfficer.Pressed += OnButtonRemoveOfficer;
		buttonKickOut.Pressed += OnButtonKickOut;
	}

	protected override void UnRegisterDelegates ()
	{
		base.UnRegisterDelegates();
		buttonPromoteLeader.Pressed -= OnButtonPromoteLeader;
		buttonPromoteOfficer.Pressed -= OnButtonPromoteOfficer;
		buttonRemoveOfficer.Pressed -= OnButtonRemoveOfficer;
		buttonKickOut.Pressed -= OnButtonKickOut;
	}

	public void Select (GuildMemberType playerMemberType, IGuildMemberItemDataForUI selectedMember)
	{
		myMemberType = playerMemberType;
		SelectedMember = selectedMember;
	}

	protected override void SetupButtons ()
	{
		// PlaceButtons then lays out and measures only the buttons whose enabled flag is set.
		buttonPromoteLeader.Hide(!CanPromoteLeader);
		buttonPromoteOfficer.Hide(!CanPromoteOfficer);
		buttonRemoveOfficer.Hide(!CanRemoveOfficer);
		buttonKickOut.Hide(!CanKickOut);

		PlaceButtons ();
	}

	void OnButtonPromoteLeader (IPressable obj)
	{
		ExecutePromoteDemoteJobs(new PromoteToLeaderMessage(DragonSessionInformation.Instance.UserId, SelectedMember.MemberID),
								GUILD_ORACLE_PROMOTE_KEY,
								"Promote to Leader Button Pressed",
								GuildMemberType.Leader);
	}
	
	void OnButtonPromoteOfficer (IPressable obj)
	{
		ExecutePromoteDemoteJobs(new PromoteMessage(DragonSessionInformation.Instance.UserId, SelectedMember.MemberID),
								GUILD_ORACLE_PROMOTE_KEY,
								"Promote to Officer Button Pressed",
								GuildMemberType.Officer);
	}
	
	void OnButtonRemoveOfficer (IPressable obj)
	{
		ExecutePromoteDemoteJobs(new DemoteMessage(DragonSessionInformation.Instance.UserId, SelectedMember.MemberID),
								GUILD_ORACLE_DEMOTE_KEY,
								"Remove Officer Button Pressed",
								GuildMemberType.Regular);
	}

	void OnButtonKickOut (IPressable obj)
	{
		Locator.Chat.Send(new KickoutMessage(DragonSessionInformation.Instance.UserId, SelectedMember.MemberID));
		Logger.Log ("KickOut Button Pressed", DebugLogType.Guilds);
		Hide();
	}

	void ExecutePromoteDemoteJobs (GuildMemberMessage message, string localizationKey, string logMessage, GuildMemberType guildMemberType)
	{
		// The shared pop-up data is changed in place: its description key is overwritten on every
		// call, so promote and demote share one pop-up template.
		PopUpData PopUpData = Locator.Messages.GuildOrcalePromoteDemote;
		PopUpData.description.localizationKey = localizationKey;
		// The parameters are the member's name followed by the localized target rank, such as the
		// name and the leader copy.
		var parameters = new string[] { SelectedMember.Name, GetGuilMemberTypeLocalizedString(guildMemberType) };
		Locator.PopUp.Show(PopUpData, parameters: parameters);
		// The pop-up is shown before the message is sent, without waiting for any reply.
		Locator.Chat.Send(message);
		Logger.Log (logMessage, DebugLogType.Guilds);
		Hide();
	}

	string GetGuilMemberTypeLocalizedString (GuildMemberType guildMemberType)
	{
		if (guildMemberType == GuildMemberType.Leader)
		{
			return UITools.GetLocalizedCopy(GUILD_MEMBER_TYPE_Leader_KEY);
		}
		else if (guildMemberType == GuildMemberType.Officer)
		{
			return UITools.GetLocalizedCopy(GUILD_MEMBER_TYPE_Officer_KEY);
		}
		else if(guildMemberType == GuildMemberType.Regular)
		{
			return UITools.GetLocalizedCopy(GUILD_MEMBER_TYPE_Regular_KEY);
		}
		// Any other member type gives an empty rank string in the pop-up.
		return string.Empty;
	}

	protected override List<UIButtonForScroolList> GetButtons ()
	{
		// The list order is the order handed to DistributeVertically.
		return new List<UIButtonForScroolList> 
		{
			buttonKickOut,
			buttonRemoveOfficer,
			buttonPromoteOfficer,
			buttonPromoteLeader,
			buttonVisit
		};
	}
	
	void PlaceButtons ()
	{
		// The height is reset each time, so repeated SetupButtons calls do not add up.
		backgroundHeight = 0;
		var buttonsTransform = new List<Transform>();
		SetButtonsHeight(buttonsTransform);
		DistributeButtons(buttonsTransform);
	}
	
	void SetButtonsHeight (List<Transform> buttonsTransform)
	{
		var buttons = GetButtons();
        for(int i = 0; i < buttons.Count; i++)
		{
			if (buttons[i].enabled)
			{
                // For example, three enabled buttons of height 40 give a backgroundHeight of 120,
                // and the background becomes 136 with the 16 margin.
                backgroundHeight += buttons[i].height;
                buttonsTransform.Add(buttons[i].gameObject.transform);
			}
		}
	}
	
	void DistributeButtons (List<Transform> buttonsTransform)
	{
		UITools.DistributeVertically(backgroundHeight, buttonsTransform);
		if (background != null)
		{
			background.SetSize(background.Width, backgroundHeight + VERTICAL_MARGIN);
		}
	}
}
