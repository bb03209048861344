/*
 * Mess hall data whose levels use TroopContainerLevelData, a troop building level type with no
 * members of its own; the getter copies them into a base-typed list so sorting leaves the field
 * alone.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class TroopContainerLevelData : TroopsBuildingLevelData
{
}

[Serializable]
public class MessHallBuildingDataContainer : BuildingDataContainer
{
	[SerializeField]
	[DataSource(DataSourceType.General)]
    public List<TroopContainerLevelData> stats = new List<TroopContainerLevelData>();
	
	public override List<BuildingLevelData> StatsPerLevel { 
		get {
			List<BuildingLevelData> results = new List<BuildingLevelData>();
			foreach(BuildingLevelData stat in stats) {
				results.Add(stat);
			}
			return results;
		} 
	}

    protected override void AddDefaultStatLevel()
    {
    } 
}
