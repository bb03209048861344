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
}
