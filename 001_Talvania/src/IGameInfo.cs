using System.Collections.Generic;

/// <summary>
/// The rules of the game that the town framework asks for: the names and uses of the resources,
/// and which buildings are the main building and the builders' building.
/// </summary>
public interface IGameInfo
{
	string GetResourceName(int resourceType);

	int GetSkipTimeGatesResourceType();

	int GetResourceToBuyResourcesType();

	bool IsMainBuilding(int buildingSubtype);

	int GetBuilderBuildingSubtype();

	List<int> GetAllResourceTypesContainedByBuildings();

	/// <summary>
	/// How many buildings of the subtype the player may have now; -1 when there is no limit.
	/// </summary>
	int GetBuildingMaxBuildableQuantity(int buildingSubtype);

	int GetBuildingRequiredMainBuildingLevel(int buildingSubtype);

	/// <summary>
	/// The points of the server's price ranges for buying the resource: the i-th amount of it costs
	/// the i-th point of the ranges of the resource that buys resources. Null when the resource has
	/// no ranges.
	/// </summary>
	List<int> GetResourceRanges(int resourceType);

	/// <summary>
	/// A new, empty summoning queue entry of the game's own kind for the troop subtype.
	/// </summary>
	TroopSummoningData CreateTroopSummoningDataInstance(int troopSubtype);
}
