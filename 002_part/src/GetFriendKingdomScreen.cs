/*
 * When the screen starts, requests the friend kingdom for the user id already stored in
 * LevelLoader's friend data, then loads the friend town from the returned loading data.
 */
using UnityEngine;

public class GetFriendKingdomScreen : MonoBehaviour
{
	void Start() 
	{
		this.StartFriendKingdomService();
    }

	public void StartFriendKingdomService()
	{
		FriendKingdomService kingdomService = new FriendKingdomService();
		kingdomService.SucceededEvent += this.LoadFriendKingdom;
		kingdomService.FailedEvent += this.UnregisterEvents;
		kingdomService.StartService(this, LevelLoader.Instance.DataForFriendTown.friendUserData.UserID);		
	}

	private void LoadFriendKingdom(ServiceBase service)
	{
		this.UnregisterEvents(service);
		FriendKingdomService kingdomService = (FriendKingdomService)service;
		LevelLoader.Instance.LoadFriendTownAfterGettingInfo(kingdomService.LoadingData);
		// After the load has started, the global rider family is set to the friend's family.
		DragonGlobalParams.Instance.RiderFamily = kingdomService.LoadingData.FriendUserData.RiderFamily;
	}

	private void UnregisterEvents(ServiceBase service)
	{
		service.SucceededEvent -= this.UnregisterEvents;
		service.FailedEvent -= this.UnregisterEvents;
	}
}
