/*
 * Exposes guild oracle level stats to the base as a fresh list of base-typed entries, leaving the
 * field's order untouched by validation.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildOracleDataContainer : BuildingDataContainer
{
    [SerializeField]
    [DataSource(DataSourceType.General)]
    protected List<GuildOracleLevelData> stats = new List<GuildOracleLevelData>();

	public override List<BuildingLevelData> StatsPerLevel { 
        get
        {
            List<BuildingLevelData> results = new List<BuildingLevelData>();
            foreach (GuildOracleLevelData stat in stats) {
                results.Add(stat);
            }
            return results;
        } 
    }

    /// <summary>
    /// Adds nothing, so missing levels stay missing.
    /// </summary>
    protected override void AddDefaultStatLevel()
    {
    }
}
