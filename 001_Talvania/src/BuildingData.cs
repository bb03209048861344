using System.Collections.Generic;

/// <summary>
/// The game data of one building subtype: the resource it costs, its stats per level (the entry
/// at index i is level i + 1) and the extra data of builder, resource and boostable buildings.
/// </summary>
[System.Serializable]
public class BuildingData
{
	public int costResourceType;
	public List<BuildingLevelData> statsPerLevel = new List<BuildingLevelData>();
	public BuilderBuildingExtraData builderBuildingExtraData;
	public ResourceBuildingExtraData resourceBuildingExtraData;
	public BoostableBuildingExtraData boostableBuildingExtraData;

	public int LevelCount
	{
		get { return statsPerLevel.Count; }
	}

	/// <summary>
	/// Null for a level the building does not have.
	/// </summary>
	public BuildingLevelData GetLevelData(int level)
	{
		if (level < 1 || level > LevelCount)
		{
			return null;
		}

		return statsPerLevel[level - 1];
	}

	/// <summary>
	/// The level 1 cost, plus for builder buildings the extra cost for the number of buildings of
	/// this subtype the player already has.
	/// </summary>
	public int GetBuildCost(int subtype)
	{
		int cost = GetLevelData(1).UpgradeCost;
		if (builderBuildingExtraData != null)
		{
			int alreadyPurchased = LevelLoader.Instance.DataForMyTown.townLoadingData.GetNumberOfBuildingsOfSubtype(subtype);
			cost += builderBuildingExtraData.GetExtraCostByAlreadyPurchased(alreadyPurchased);
		}

		return cost;
	}
}
