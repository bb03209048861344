/*
 * HUD for visiting a friend's town that shows the friend's name and sends the player back to their
 * own kingdom from the back button.
 */
using UnityEngine;

public class HudVisitTown : HudTownBase
{

	[SerializeField] UIButtonBase backButton;
	
	[SerializeField] UILabel riderNameLabel;
	
	string lastUserName = string.Empty;
	
	private LoadingDataForFriendTown DataForFriendTown{get{ return LevelLoader.Instance.DataForFriendTown;}}
	
	private string FriendName{get{return DataForFriendTown.friendUserData.UserName;}}
	
	public override void Initilialize ()
	{
		base.Initilialize ();
		backButton.Pressed += OnBackButtonPress;
		SetUserName();
	}

	private void SetUserName ()
	{
		// Without friend-town data the last shown name is reused, which is empty at first.
		if (DataForFriendTown != null)
		{
			lastUserName = FriendName;
			riderNameLabel.Text = FriendName;
		}
		else
		{
			riderNameLabel.Text = lastUserName;
		}
	}
	
	void OnBackButtonPress (IPressable pressable)
	{
		// Unhooked before loading, so further presses do not start another load.
		backButton.Pressed -= OnBackButtonPress;
		FriendKingdomManager.Instance.LoadMyKingdom();
	}
}
