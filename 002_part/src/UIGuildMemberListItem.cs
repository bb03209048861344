/*
 * Displays one row of the guild member list with the member's position, level, name, role, honor
 * and gizmo counts, and highlights the signed-in user's own row. Each row creates its own shared
 * background in Awake, placed at the row's origin. The options button is hidden on the user's own
 * row. Elsewhere it opens the guild pop-up menu for that member at the button's position, passing
 * the viewer's member type.
 */
using UnityEngine;

public class UIGuildMemberListItem : MonoBehaviour{

	[SerializeField] UIGuildItemShared sharedBgPrefab;
	[SerializeField] UILabel positionLabel;
	[SerializeField] UILabel levelLabel;
	[SerializeField] UILabel nameLevel;
	[SerializeField] UILabel memberTypeLabel;
	[SerializeField] UILabel receivedGizmosLabel;
	[SerializeField] UILabel donatedGizmosLabel;
	[SerializeField] UIButtonBase optionsButton;

	private UIGuildItemShared sharedBg;

	private GuildMemberType playerMemberType;
	private IGuildMemberItemDataForUI memberData;

	public bool IsVisible { 
		get{ return gameObject.activeSelf; }
		set{ gameObject.SetActive (value); }
	}
		

	private string MyUserId {
		get { return DragonSessionInformation.Instance.UserId; }
	}

	void Awake(){
		sharedBg = (UIGuildItemShared)Instantiate(sharedBgPrefab);
		sharedBg.gameObject.transform.parent = transform;
		sharedBg.gameObject.transform.localPosition = Vector3.zero;
		optionsButton.Pressed += OnOptionsButtonPressed;
	}

	void OnOptionsButtonPressed (IPressable obj)
	{
		var menu = Locator.UIForMyTown.ServiceLocator.GetService<UIGuildPopUpMenu>();
		// Uses the data stored by the last SetUp, so SetUp must run before the button can be
		// pressed.
		menu.Select(playerMemberType, memberData);
		menu.Show(new Vector2(optionsButton.transform.position.x,optionsButton.transform.position.y));
	}
		
	public void SetUp(IGuildMemberItemDataForUI memberData, GuildMemberType playerMemberType){
		this.playerMemberType = playerMemberType;
		// This must be assigned before SetupOptionButtons, which reads the field rather than a
		// parameter.
		this.memberData = memberData;
		SetupLabels(memberData);
		SetupOptionButtons(playerMemberType);
		SetupSharedComponent(memberData);
		SetupGizmosLabels(memberData);
	}

	private void SetupGizmosLabels(IGuildMemberItemDataForUI memberData)
	{
		donatedGizmosLabel.Text = memberData.GizmosDonated + "";
		receivedGizmosLabel.Text = memberData.GizmosReceived + "";
	}

	private void SetupOptionButtons(GuildMemberType playerMemberType){
        // Visibility depends only on whether the row's member id equals the signed-in user's id.
        bool canBeSelected = memberData.MemberID != MyUserId;
		optionsButton.gameObject.SetActive(canBeSelected);
	}

	private void SetupSharedComponent(IGuildMemberItemDataForUI memberData){
		sharedBg.SetAmountHonorLabel(memberData.Honor + "");
		sharedBg.IsSelected = memberData.MemberID == MyUserId;
	}

	private void SetupLabels(IGuildMemberItemDataForUI memberData){
		positionLabel.Text = memberData.Position + "";
		nameLevel.Text = memberData.Name;
		// The level is computed from the member's XP.
		levelLabel.Text = SharedHelpers.GetLevelForXP(memberData.XP)+"";
		memberTypeLabel.Text = DragonHelpers.GetLocalizedGuildMemberType(memberData.MemberType);
		memberTypeLabel.SetColor((memberData.MemberID == MyUserId) ? ColorType.Guild_PlayerOptionSelected : ColorType.Guild_InfoText);
	}


}
