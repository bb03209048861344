using System.Collections.Generic;

/// <summary>
/// The dragon game's rules: amber skips waits and buys resources, the castle is the main building
/// and the gnome chalet houses the builders.
/// </summary>
public class DragonGameInfo : IGameInfo
{
	public string GetResourceName(int resourceType)
	{
		return ((ResourceType)resourceType).ToString();
	}

	public int GetSkipTimeGatesResourceType()
	{
		return (int)ResourceType.Amber;
	}

	public int GetResourceToBuyResourcesType()
	{
		return (int)ResourceType.Amber;
	}

	public bool IsMainBuilding(int buildingSubtype)
	{
		return buildingSubtype == (int)BuildingSubtype.Castle;
	}

	public int GetBuilderBuildingSubtype()
	{
		return (int)BuildingSubtype.GnomeChalet;
	}

	public List<int> GetAllResourceTypesContainedByBuildings()
	{
		List<int> resourceTypes = new List<int>();
		foreach (ResourceType resourceType in ResourceTypeUtils.AllResourceTypesContainedByBuildings)
		{
			resourceTypes.Add((int)resourceType);
		}
		return resourceTypes;
	}

	/// <summary>
	/// The limit for the castle's current level; subtypes without limits (the castle) give -1.
	/// </summary>
	public int GetBuildingMaxBuildableQuantity(int buildingSubtype)
	{
		int castleLevel = MyTownManager.Instance.MainBuilding.BasicBuildingInfo.Level;
		return BuildingSubtypeUtils.TryGetMaxBuildingCountPerCastleLevel((BuildingSubtype)buildingSubtype, castleLevel);
	}

	/// <summary>
	/// The castle level that the building's first level needs.
	/// </summary>
	public int GetBuildingRequiredMainBuildingLevel(int buildingSubtype)
	{
		return GlobalParams.Instance.BuildingsData.GetData(buildingSubtype).GetLevelData(1).MainBuildingLevelRequired;
	}

	/// <summary>
	/// Lumber, iron and brightsteel are priced in amber, whose own ranges are the prices.
	/// </summary>
	public List<int> GetResourceRanges(int resourceType)
	{
		switch ((ResourceType)resourceType)
		{
			case ResourceType.Lumber:
				return DragonGlobalParams.Instance.LumberResourceRanges;
			case ResourceType.Iron:
				return DragonGlobalParams.Instance.IronResourceRanges;
			case ResourceType.Brightsteel:
				return DragonGlobalParams.Instance.BrightsteelResourceRanges;
			case ResourceType.Amber:
				return DragonGlobalParams.Instance.AmberResourceRanges;
			default:
				return null;
		}
	}

	public TroopSummoningData CreateTroopSummoningDataInstance(int troopSubtype)
	{
		DragonTroopSummoningData data = new DragonTroopSummoningData();
		data.troopsType = (TroopSubtype)troopSubtype;
		return data;
	}
}
