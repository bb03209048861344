using System;
using UnityEngine;

/// <summary>
/// The stats of one level of a troop type: what summoning one costs, and the cost and time of
/// the upgrade to this level.
/// </summary>
[Serializable]
public class TroopsLevelData : IContainer
{
	[DataSource(DataSourceType.Static, defaultValue = 1)]
	[SerializeField]
	protected int level = 1;

	[DataSource(DataSourceType.Static, defaultValue = 0)]
	[SerializeField]
	protected int summoningCost;

	[DataSource(DataSourceType.Static, defaultValue = 0)]
	[SerializeField]
	protected int upgradeCost;

	[DataSource(DataSourceType.Static, defaultValue = 0)]
	[SerializeField]
	protected int upgradeTimeInSeconds;

	public int Level
	{
		get { return level; }
	}

	public int CreationCost
	{
		get { return summoningCost; }
	}

	public int UpgradeCost
	{
		get { return upgradeCost; }
	}

	public int UpgradeTimeInSeconds
	{
		get { return upgradeTimeInSeconds; }
	}

	public void OnDataPopulated()
	{
	}
}
