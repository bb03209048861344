/*
 * Shows a guild's details and the actions available to the viewing player. SetUp stores the data,
 * fills the labels, and picks the background and action panel from the player's member type. It
 * then sets button visibility for the leaderboard or normal view and shows the ranking only on the
 * leaderboard. Button presses are forwarded to the public Join, Leave and Edit actions, and the
 * edit action receives the data last passed to SetUp. Handlers are wired in Start, so the leave
 * action must be assigned before Start runs.
 */
using System;
using UnityEngine;

public class UIGuildHeader : MonoBehaviour, IHideable {
	/// <summary>
	/// These are indices into actionButtonsContainer, so the array order must match them.
	/// </summary>
	private const int NOT_MEMBER_PANEL = 0;
	private const int MEMBER_CAN_EDIT_PANEL = 1;
	private const int MEMBER_CANNOT_EDIT_PANEL = 2;

	[SerializeField] private UILabel titleLabel;
	[SerializeField] private UILabel typeLabel;
	[SerializeField] private UILabel membersLabel;
	[SerializeField] private UILabel requiredHonorLabel;
	[SerializeField] private UILabel totalHonorLabel;
	[SerializeField] private UILabel descriptionLabel;
	[SerializeField] private GameObject[] actionButtonsContainer;
	[SerializeField] private GameObject backgroundWhenCanEdit;
	[SerializeField] private GameObject backgroundWhenCanNotEdit;
	[SerializeField] private UIGuildJoinButton joinButton;
	[SerializeField] private UIButtonText leaveButtonWhenCanEdit;
	[SerializeField] private UIButtonText leaveButtonWhenCannotEdit;
	[SerializeField] private UIButtonText editButton;
	[SerializeField] private GameObject rankingContainer;
	[SerializeField] private UILabel rankingValueLabel;

	public string GuildId {
		get;
		private set;
	}

	public bool IsVisible {
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public Action<IPressable> JoinGuildButtonPressed;
	public Action<IPressable> LeaveGuildButtonPressed;
	public Action<GuildDetailedInfoContainer> EditGuildButtonPressed; 


	private bool IsInAGuild{ get { return DragonGlobalParams.Instance.IsInAGuild; } }

	private bool canJoin;
	private GuildDetailedInfoContainer detailedData;

	void Start() {
		InitializeActions();
	}

	private void InitializeActions(){
		editButton.Pressed += OnEditGuildButtonPressed;
		// This adds the value LeaveGuildButtonPressed holds at this moment, so a delegate assigned
		// to it after Start is never called by these buttons.
		leaveButtonWhenCanEdit.Pressed += LeaveGuildButtonPressed;
		leaveButtonWhenCannotEdit.Pressed += LeaveGuildButtonPressed;
		joinButton.Pressed += OnJoinGuildButtonPressed;

	}

	private void OnEditGuildButtonPressed(IPressable obj){
		if (EditGuildButtonPressed != null)EditGuildButtonPressed(detailedData);
	}

	public void SetUp(GuildDetailedInfoContainer data,bool isForLeaderBoard, int guildRanking){
		detailedData = data;
		SetUpData(data);
		SetUpView(data.PlayerMemberType);
		ChangeButtonsVisibility(isForLeaderBoard,data.TypeOfGuild,data.CanJoin);
		SetupLeaderboardInfo(isForLeaderBoard,guildRanking);
	}

	private void SetupLeaderboardInfo(bool isForLeaderBoard, int guildRanking){
		rankingContainer.gameObject.SetActive(isForLeaderBoard);
		// Concatenating with an empty string turns the rank into text.
		if (isForLeaderBoard) rankingValueLabel.Text = guildRanking+"";
	}

	private void ChangeButtonsVisibility(bool isForLeaderBoard,GuildType guildType, bool canJoin ){
		this.canJoin = canJoin;
		// The join button appears only for public guilds outside the leaderboard view. The edit
		// button and both leave buttons are hidden on the leaderboard.
		SetUpJoinButton(guildType == GuildType.Public && !isForLeaderBoard);
		editButton.gameObject.SetActive(!isForLeaderBoard);
		leaveButtonWhenCanEdit.gameObject.SetActive(!isForLeaderBoard);
		leaveButtonWhenCannotEdit.gameObject.SetActive(!isForLeaderBoard);
	}

	private void SetUpJoinButton(bool shouldActive){
		joinButton.gameObject.SetActive(shouldActive);
		if(shouldActive) joinButton.SetUp(canJoin,IsInAGuild);
	}

	private void OnJoinGuildButtonPressed(IPressable pressable){
		// JoinGuildButtonPressed is called without a null check, so it must be set whenever
		// canJoin is true.
		if (canJoin)JoinGuildButtonPressed(pressable);
		else Locator.UIForMyTown.OnAlertMessageRequired(AlertMessageType.JoinPrivateGuildMessage, string.Empty);
	}

	private void SetUpData(GuildDetailedInfoContainer data){
		titleLabel.Text = data.GuildName;
		typeLabel.Text = DragonHelpers.GetLocalizedGuildType(data.TypeOfGuild);
		membersLabel.Text = data.NumberOfMembers.ToString();
		requiredHonorLabel.Text = data.RequiredHonor.ToString();
		totalHonorLabel.Text = data.AmountHonor.ToString();
		descriptionLabel.Text = data.Description;
		GuildId = data.GuildId;
	}

	private void SetUpView(GuildMemberType memberType){
		SetUpBackground(CanEditGuild(memberType));
		SetUpButtonSection(memberType);
	}

	private bool CanEditGuild(GuildMemberType memberType){
		// Only leaders can edit, and officers get the same panel as regular members.
		if (memberType == GuildMemberType.Leader)return true;
		return false;
	}

	private void SetUpBackground(bool canEditGuild){
		backgroundWhenCanEdit.SetActive(canEditGuild);
		backgroundWhenCanNotEdit.SetActive(!canEditGuild);
	}

	private void SetUpButtonSection(GuildMemberType memberType){
		var activeIndex = GetActionButtonsContainerIndex(memberType);
		// Every container is toggled so that only the one at activeIndex shows. An index of -1,
		// from an unlisted member type, hides them all.
		for (var i = 0; i < actionButtonsContainer.Length; i++) {
			var active = i == activeIndex;
			actionButtonsContainer[i].SetActive(active);
		}
	}

	private int GetActionButtonsContainerIndex(GuildMemberType memberType){
		switch(memberType){
		case GuildMemberType.Leader:
			return MEMBER_CAN_EDIT_PANEL;
		case GuildMemberType.Regular:
		case GuildMemberType.Officer:
			return MEMBER_CANNOT_EDIT_PANEL;
		case GuildMemberType.NoMember:
			return NOT_MEMBER_PANEL;
		default:
			return -1;
		}
	}
}
