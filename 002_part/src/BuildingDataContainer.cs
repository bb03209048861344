/*
 * Base for per-building data loaded from general data. Subclasses expose their level stats through
 * StatsPerLevel, and CreateBuildingData turns the container into a BuildingData holding the cost
 * resource as an int and only the consecutive levels that ValidateStatsPerLevel accepts.
 * OnDataPopulated runs after loading and asks the subclass for a default level when none were
 * loaded.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public abstract class BuildingDataContainer : IContainer
{
	[DataSource(DataSourceType.General, defaultValue = BuildingSubtype.Invalid)]
	public BuildingSubtype buildingSubtype;

	[SerializeField]
	[DataSource(DataSourceType.General)]
	protected ResourceType costResourceType;
	
	public virtual BuildingData CreateBuildingData()
	{
		BuildingData buildingData = new BuildingData();
		buildingData.costResourceType = (int)costResourceType;

		List<BuildingLevelData> validatedStats = ValidateStatsPerLevel(StatsPerLevel);
		for(int i=0; i<validatedStats.Count; i++) {
			buildingData.statsPerLevel.Add(validatedStats[i]);
		}
		
		return buildingData;
	}

	public abstract List<BuildingLevelData> StatsPerLevel { get; }
	
	protected abstract void AddDefaultStatLevel();
		
	/// <summary>
	/// When no levels loaded, this warns and lets the subclass add one; several subclasses add
	/// nothing, so the list can stay empty.
	/// </summary>
	public void OnDataPopulated()
	{
		if(this.StatsPerLevel.Count == 0) {
			Debug.LogWarning("Missing stats per level on " + this);
			AddDefaultStatLevel();
		}
	}
	
	private List<BuildingLevelData> ValidateStatsPerLevel (List<BuildingLevelData> stats)
	{
		// Sorts the list passed in, in place: subclasses returning their own field instead of a
		// copy get that field reordered.
		stats.Sort((BuildingLevelData r1, BuildingLevelData r2) => { return r1.Level.CompareTo(r2.Level); });
		List<BuildingLevelData> results = new List<BuildingLevelData>();
		// Each entry must hold the next expected level: 1,2,2,3 keeps 1, 2 and 3 (a duplicate is
		// skipped); 1,3 keeps only 1.
		for(int i=1; i<=stats.Count; i++){
			int index = i-1;
			// Levels must start at 1, so a list whose lowest level is 2 yields no levels at all.
			int expected = results.Count + 1;
			if(stats[index].Level == expected) {
				results.Add(stats[index]);
				continue;
			}
			
			if(stats[index].Level < expected) {
				Debug.LogWarning("(skipped) The building stat level received is already in list. " +
				                    "Received: " + stats[index].Level + ". " +
				                    "Expected: " + expected );
				continue;
			}
			
			Debug.LogWarning("(stop loading levels) The building stat level received is higher than expected. " +
			                 "Received: " + stats[index].Level + ". " +
			                 "Expected: " + expected );
			break;
		}
		return results;
	}
}
