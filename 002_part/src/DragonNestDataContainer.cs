/*
 * Dragon nest data whose level entries are cast one by one into a new base-typed list, so
 * validation's sort never touches the field.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class DragonNestDataContainer : BuildingDataContainer
{
    [DataSource(DataSourceType.General)]
    [SerializeField]
    protected List<DragonNestLevelData> stats = new List<DragonNestLevelData>();

    public override List<BuildingLevelData> StatsPerLevel {
        get
        {
            return stats.ConvertAll((DragonNestLevelData b) => (BuildingLevelData)b);;
        }
    }

    protected override void AddDefaultStatLevel()
    {
    }
}
