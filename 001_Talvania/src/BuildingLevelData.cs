using System;
using UnityEngine;

/// <summary>
/// The stats of one level of a building: its hit points, what it costs to build or upgrade to this
/// level, how long that takes and the main building level it needs.
/// </summary>
[Serializable]
public class BuildingLevelData : IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 1)]
	protected int level = 1;

	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 0)]
	protected int hitPoints;

	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 0)]
	protected int upgradeCost;

	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 0)]
	protected int buildTimeInSeconds;

	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 1)]
	protected int mainBuildingLevelRequired = 1;

	public int Level
	{
		get { return level; }
	}

	public int HitPoints
	{
		get { return hitPoints; }
	}

	/// <summary>
	/// The cost to reach this level; for level 1 it is the build cost.
	/// </summary>
	public int UpgradeCost
	{
		get { return upgradeCost; }
	}

	/// <summary>
	/// The time to reach this level; for level 1 it is the build time.
	/// </summary>
	public int BuildTimeInSeconds
	{
		get { return buildTimeInSeconds; }
	}

	public int MainBuildingLevelRequired
	{
		get { return mainBuildingLevelRequired; }
	}

	public virtual void OnDataPopulated()
	{
	}
}
