/*
 * Summoning portal data whose levels each name an unlocked troop subtype, and whose built data
 * carries boost duration, cost and multiplier.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Troop building level data plus the troop subtype a level unlocks.
/// </summary>
[Serializable]
public class TroopsProducerLevelData : TroopsBuildingLevelData
{
    [DataSource(DataSourceType.General)]
    [SerializeField]
    public TroopSubtype unlockedUnit;
}


[Serializable]
public class SummoningPortalBuildingDataContainer : BuildingDataContainer
{
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int boostDurationInSeconds;
	
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int boostCost;
	
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int boostMultiplier;
	
	[DataSource(DataSourceType.General)]
	[SerializeField]
	public List<TroopsProducerLevelData> stats = new List<TroopsProducerLevelData>();
	
	/// <summary>
	/// Copies the levels into a base-typed list, so base sorting leaves the field in its loaded
	/// order.
	/// </summary>
	public override List<BuildingLevelData> StatsPerLevel { 
		get {
			List<BuildingLevelData> results = new List<BuildingLevelData>();
			foreach(BuildingLevelData stat in stats) {
				results.Add(stat);
			}
			return results;
		} 
	}

    /// <summary>
    /// Adds nothing; with no levels loaded, the base only warns.
    /// </summary>
    protected override void AddDefaultStatLevel()
    {
    }
	
	public override BuildingData CreateBuildingData()
	{
		// A multiplier below 1 or a duration of zero or less warns but is still copied.
		if(boostMultiplier < 1) {
			Debug.LogWarning("Boost multiplier for resource producer buildings under 1");
		}
		
		if(boostDurationInSeconds <= 0) {
			Debug.LogWarning("Boost duration for resource producer buildings under 0");
		}
		
		BuildingData buildingData = base.CreateBuildingData();
		buildingData.boostableBuildingExtraData = new BoostableBuildingExtraData();
		buildingData.boostableBuildingExtraData.boostDuration = boostDurationInSeconds;
		buildingData.boostableBuildingExtraData.boostCost = boostCost;
		buildingData.boostableBuildingExtraData.boostMultiplier = boostMultiplier;
		return buildingData;
	}
}
