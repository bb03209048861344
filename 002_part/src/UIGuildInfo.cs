/*
 * Guild detail tab with a header and a member list, both created at Awake and filled from data
 * fetched through the assigned data provider. Refresh stores the leaderboard flag and ranking,
 * hides the header and list behind a preloader, and asks the provider for the guild. The SetUp
 * callback shows them again and passes the data on. Presses on the header's join, edit and leave
 * buttons are forwarded to the callbacks set by the owner.
 */
using UnityEngine;
using System; 

public class UIGuildInfo : UIGuildTabContent 
{
  
	[SerializeField] private Transform guildHeaderParentTransform;
	
	
	[SerializeField] private UIGuildHeader guildHeaderPrefab; 
	[SerializeField] private UIGuildMemberList membersListPrefab; 
	[SerializeField] private Transform membersListParentTransform; 

	private UIGuildMemberList membersList; 
	private UIGuildHeader guildHeader; 

		
	private UIPreloader preloader; 


	bool isForLeaderboard;
	private int guildRanking;

	public Action<string> JoinButtonPressed { private get; set; }
	public Action<GuildDetailedInfoContainer> EditButtonPressed { private get; set; }
	public Action LeaveButtonPressed {private get; set; }
	public IEditGuildDataProvider DataProvider { private get; set; }
	/// <summary>
	/// Count of the last member list given to SetUp, so it is only current after the fetch has
	/// finished.
	/// </summary>
	public int MemberCount {  get { return membersList.Count; } }
	

	#region monobehaviour 
	
	void Awake()
	{
		Initialize ();
	}
	
	#endregion 
	
	#region Initialize 
	void Initialize ()
	{
		preloader = Locator.PreloaderFactory.CreatePreloaderInstance(this.transform);
		InstantiateHeader(); 
		// Header callbacks can only be wired after InstantiateHeader has created the header.
		InitializeHeader(); 
		InstantiateMembersList(); 
	}
	
	private void InstantiateHeader ()
	{
		guildHeader = (UIGuildHeader)UnityEngine.Object.Instantiate(guildHeaderPrefab); 
		guildHeader.transform.parent = guildHeaderParentTransform; 
		guildHeader.transform.localPosition = Vector3.zero;  
	}
	
	private void InstantiateMembersList ()
	{
		
		membersList = (UIGuildMemberList)UnityEngine.Object.Instantiate(membersListPrefab); 
		membersList.transform.parent = membersListParentTransform; 
		membersList.transform.localPosition = Vector3.zero; 
	}
	
	public void InitializeHeader ()
	{
		guildHeader.JoinGuildButtonPressed = OnJoinButtonPressed; 
		guildHeader.EditGuildButtonPressed  = OnEditButtonPressed;
		guildHeader.LeaveGuildButtonPressed = OnLeaveButtonPressed; 
		
	}
	
	#endregion 
	#region Callbacks 
	private void OnJoinButtonPressed(IPressable btn)
	{
		if(JoinButtonPressed != null)
			JoinButtonPressed(this.guildHeader.GuildId);
	}
	
	private void OnEditButtonPressed(GuildDetailedInfoContainer data)
	{
		if(EditButtonPressed != null)
			EditButtonPressed(data); 
	}
	
	private void OnLeaveButtonPressed(IPressable btn)
	{
		if(LeaveButtonPressed != null)
			LeaveButtonPressed(); 
	}
	
	#endregion 
	#region SetUp Tab 
	
	public void Refresh (string guildID)
	{
		// A plain refresh is not for a leaderboard and uses -1 as the ranking.
		Refresh (guildID, false, -1);

	}

	public void Refresh (string guildID, bool isForLeaderboard, int guildRanking)
	{
		if(DataProvider != null)
		{
			// Both values are stored before the fetch because SetUp reads them when the provider
			// calls back.
			this.guildRanking = guildRanking;			
			this.isForLeaderboard = isForLeaderboard;
			DataProvider.GetGuildInfo(guildID, SetUp);
			guildHeader.IsVisible = false; 
			membersList.IsVisible = false; 
			preloader.IsVisible = true; 
		}
		else
		{
			// Without a provider the screen is left as it was, still showing the previous guild.
			Debug.Log("trying to refresh without dataProvider", this); 
		}
	}
	
	
	
	
	private void SetUp (GuildDetailedInfoContainer data)
	{
		preloader.IsVisible = false; 
		guildHeader.IsVisible = true; 
		membersList.IsVisible = true; 
		this.guildHeader.SetUp(data, isForLeaderboard, guildRanking);
		membersList.SetUp(data.Members, data.PlayerMemberType);
		
		 
		
	}
	#endregion 
}
