/*
 * Resource container data with resource level stats, copied into a base-typed list for validation.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class ResourceContainerDataContainer : ResourceBuildingDataContainer
{
    [DataSource(DataSourceType.General)]
    [SerializeField]
    protected List<ResourceBuildingLevelData> stats = new List<ResourceBuildingLevelData>();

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
        // Adds to the field directly, since StatsPerLevel returns a copy; the default config
        // supplies the first level.
        stats.Add(MainConfig.Instance.DefaultBuildingData.resourceContainerBuilding.stats[0]);
    }
}
