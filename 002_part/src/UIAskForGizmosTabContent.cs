/*
 * Tab where a guild member sends a gizmo request to the guild chat, after which new requests are
 * blocked for a cooldown. Each frame Update compares the stored mode with whether cooldown time
 * remains and switches between the request form and the countdown when they differ, then refreshes
 * the title or the send button. Sending posts a chat message, tracks the event, stores the send
 * time in the session and opens the chat.
 */
using UnityEngine;
using System;

public class UIAskForGizmosTabContent : MonoBehaviour, IUITabContent 
{
	private const string ASK_FOR_GIZMOS_TITLE = "ASK_FOR_GIZMOS_TITLE";
	private const string ASK_FOR_GIZMOS_COOLDOWN_TITLE = "ASK_FOR_GIZMOS_COOLDOWN_TITLE";
	
	[SerializeField] private UITextfieldValidator textfield;
	[SerializeField] private UIButtonText sendButton;
	[SerializeField] private UILabel titleLabel;
	
	//callbacks
	public Action<IPressable> onRequestSent;
	
	bool isShowingCooldown;
	
	public bool IsVisible 
	{
		get
		{
			return this.gameObject.activeSelf;
		}
		set
		{
			this.gameObject.SetActive(value);
		}
	}
	
	/// <summary>
	/// The cooldown length comes from the level data of the currently selected building, read as a
	/// guild oracle, and is looked up again on every read.
	/// </summary>
	int CooldownTime 
	{
		get
		{
			int buildingLevel = ((BuildingLoadingData)MyTownManager.Instance.SelectedBuilding.BasicInfo.LoadingData).level;
			GuildOracleLevelData data = (GuildOracleLevelData)GlobalParams.Instance.BuildingsData.GetData((int)BuildingSubtype.GuildOracle).GetLevelData(buildingLevel);
			return data.AskForGizmoCooldown;
		}
	}
	/// <summary>
	/// Seconds left before another request. For example, a 3600 cooldown and a last request 1000
	/// seconds ago give 2600; zero or less means a request is allowed.
	/// </summary>
	int RemainigTimeToAskAgain 
	{
		get
		{
			int timeStampDiff = Helpers.GetCurrentTimeStamp() - DragonSessionInformation.Instance.LasTimeUserAskedForGizmo;
			int remainingTime = CooldownTime - timeStampDiff;
			return remainingTime;	
		}
	}
	
	bool ShouldShowCooldown
	{
		get
		{
			return RemainigTimeToAskAgain > 0;
		}
	}

	void Awake()
	{
		sendButton.Pressed += OnSendButtonPressed;
		textfield.SetCommitDelegate(OnTextfieldCommited);
		ShowRequestForm();
		
	}
	
	private void OnTextfieldCommited (IKeyFocusable control)
	{
		textfield.LostFocus();
	}
	
	public void SetOnRequestSendDelegate(Action<IPressable> onRequestSent)
	{
		this.onRequestSent = onRequestSent;
	}
	
	void Start()
	{
		// Starts as the opposite of the real state, so the first Update always sees a mismatch and
		// switches to the matching view.
		isShowingCooldown = !ShouldShowCooldown;
	}
	
	void Update()
	{
		if(isShowingCooldown && !ShouldShowCooldown)
			ShowRequestForm();
		else if(!isShowingCooldown && ShouldShowCooldown)
			ShowCooldown();
		
		UpdateDynamicElements();
	}
	
	void ShowRequestForm()
	{
		titleLabel.Text= UITools.GetLocalizedCopy(ASK_FOR_GIZMOS_TITLE);
		textfield.controlIsEnabled = true;
		isShowingCooldown = false;
	}
	
	void ShowCooldown()
	{
		textfield.controlIsEnabled = false;
		sendButton.IsEnabled = false;
		isShowingCooldown = true;
		
	}
	
	void UpdateDynamicElements()
	{
		if(isShowingCooldown)
		{
			// In cooldown the title is rebuilt every frame with the remaining time; otherwise the
			// send button follows the textfield's validity.
			string remainingTimeText = UITools.SecondsToLocalizedStringWithSeconds(RemainigTimeToAskAgain, true);
			titleLabel.Text = UITools.GetLocalizedCopy(ASK_FOR_GIZMOS_COOLDOWN_TITLE) + " " + remainingTimeText;	
		}
		else
			sendButton.IsEnabled = textfield.IsTextfieldValid;
	}
	
	private void OnSendButtonPressed (IPressable button)
	{
		if(textfield.IsTextfieldValid)
		{
			SendMessage();
			TrackerAskForGizmos ();
			// Storing the current time makes ShouldShowCooldown true, so the next Update switches
			// to the countdown.
			DragonSessionInformation.Instance.LasTimeUserAskedForGizmo = Helpers.GetCurrentTimeStamp();
			textfield.Clear();
			Locator.UIForMyTown.ServiceLocator.GetService<UIChat>().IsVisible = true;
			
			if(onRequestSent != null)
				onRequestSent(button);
		}
	}
	
	void SendMessage()
	{
		string userId = SessionInformation.Instance.UserId;
		string guildId = DragonGlobalParams.Instance.CurrentGuildMemberInfo.guildId;
		IMessage msg = new AskForGizmoMessage(userId, guildId, textfield.text);
		Locator.Chat.Send(msg);
	}
	
	private void TrackerAskForGizmos ()
	{
		TrackerForGuild guildTracker = new TrackerForGuild (Locator.TrackingAPI);
		guildTracker.AskForGizmos ();
	}
}
