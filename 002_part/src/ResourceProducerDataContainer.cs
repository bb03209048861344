/*
 * Resource producer data that adds boost settings to the stored-resource data built by the parent:
 * duration and multiplier come from the data source, while boost cost is fixed at zero.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class ResourceProducerDataContainer : ResourceBuildingDataContainer
{
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int boostDurationInSeconds;
	
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int boostMultiplier;
	
	[DataSource(DataSourceType.General)]
	public List<ResourceProducerLevelData> stats = new List<ResourceProducerLevelData>();
	
	public override List<BuildingLevelData> StatsPerLevel { 
		get 
		{
			List<BuildingLevelData> results = new List<BuildingLevelData>();
			foreach(BuildingLevelData stat in stats) {
				results.Add(stat);
			}
			return results;
		} 
	}

    protected override void AddDefaultStatLevel()
    {
        // Adds to the field because the getter returns a copy; the default config supplies the
        // first level.
        stats.Add(MainConfig.Instance.DefaultBuildingData.resourceProducerBuilding.stats[0]);
    }
	
	public override BuildingData CreateBuildingData()
	{
		// Out-of-range boost values only log warnings; building continues with them unchanged.
		if(boostMultiplier < 1) {
			Debug.LogWarning("Boost multiplier for resource producer buildings under 1");
		}
		
		if(boostDurationInSeconds <= 0) {
			Debug.LogWarning("Boost duration for resource producer buildings under 0");
		}
		
		BuildingData buildingData = base.CreateBuildingData();
		buildingData.boostableBuildingExtraData = new BoostableBuildingExtraData();
		buildingData.boostableBuildingExtraData.boostDuration = boostDurationInSeconds;
		// The producer has no boost cost field, unlike the summoning portal.
		buildingData.boostableBuildingExtraData.boostCost = 0;
		buildingData.boostableBuildingExtraData.boostMultiplier = boostMultiplier;
		return buildingData;
	}
}
