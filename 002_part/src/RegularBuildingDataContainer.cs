/*
 * Plain building data with base level stats; the getter returns a copy, so base validation's sort
 * does not reorder the field, and no default level is added.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class RegularBuildingDataContainer : BuildingDataContainer
{
    [DataSource(DataSourceType.General)]
    [SerializeField]
    public List<BuildingLevelData> stats = new List<BuildingLevelData>();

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
