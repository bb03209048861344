using System.Collections.Generic;

/// <summary>
/// What a friend's town is loaded from for a visit. Moving obstacles are kept by subtype only.
/// </summary>
[System.Serializable]
public class LoadingDataForFriendTown
{
	public FriendUserDataManager friendUserData;
	public TownLoadingData townLoadingData;
	public TroopInstanceDescriptions troops = new TroopInstanceDescriptions();
	public List<ObstacleSubtype> movingObstacles = new List<ObstacleSubtype>();
}
