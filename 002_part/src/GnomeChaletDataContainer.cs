/*
 * Gnome chalet building data that, after the shared data is built, adds one extra cost per
 * already-purchased count to the builder extra data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class GnomeChaletDataContainer : BuildingDataContainer
{
	[DataSource(DataSourceType.General)]
	[SerializeField]
	protected List<BuildingLevelData> stats = new List<BuildingLevelData>();
	
	[DataSource(DataSourceType.General)]
	[SerializeField]
	protected List<GnameChaletCostByAlreadyPurchased> costByAlreadyPurchased;
	
	/// <summary>
	/// Returns the field itself, so base validation sorts this field in place.
	/// </summary>
	public override List<BuildingLevelData> StatsPerLevel { get{return stats;}}

    protected override void AddDefaultStatLevel()
    {
        // Falls back to the first level of the default config.
        stats.Add(MainConfig.Instance.DefaultBuildingData.gnomeChalet.stats[0]);
    }

    public override BuildingData CreateBuildingData()
	{
		BuildingData buildingData = base.CreateBuildingData();
		buildingData.builderBuildingExtraData = new BuilderBuildingExtraData();
		foreach(GnameChaletCostByAlreadyPurchased cost in costByAlreadyPurchased) {
			buildingData.builderBuildingExtraData.AddExtraCostByAlreadyPurchased(cost.alreadyPurchasedCount, cost.cost);
		}
		return buildingData;
	}
}
