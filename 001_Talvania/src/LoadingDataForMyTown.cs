using System.Collections.Generic;

/// <summary>
/// What the player's own town is loaded from: its layout, troops, troop data and resources, as
/// the session start left them.
/// </summary>
[System.Serializable]
public class LoadingDataForMyTown
{
	public TownLoadingData townLoadingData;
	public List<ObstacleLoadingData> movingObstacles = new List<ObstacleLoadingData>();
	public TroopInstanceDescriptions troops = new TroopInstanceDescriptions();
	public TroopDatasForTransactions troopDatasForTransactions;
	public ResourceAmountContainer myTownResources = new ResourceAmountContainer();
}
