/*
 * Holds one troop type's static data and exposes its subtype, size, training time and resource
 * types as integers through ITroopDataForTransactions. It also keeps per-level stats, numbered
 * from 1. GetDataForLevel returns the stats entry whose Level matches, or falls back to level 1
 * with a warning when the request is out of range.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TroopsDataContainer : ITroopDataForTransactions, IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Static, defaultValue = TroopSubtype.Invalid)]
	protected TroopSubtype troopsType;
	[DataSource(DataSourceType.Static, defaultValue = 1)]
	[SerializeField]
	protected int size;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	[SerializeField]
	protected int trainingTime;
	[DataSource(DataSourceType.Static, defaultValue = ResourceType.Invalid)]
	[SerializeField]
	protected ResourceType summoningResourceType;
	[DataSource(DataSourceType.Static, defaultValue = ResourceType.Invalid)]
	[SerializeField]
	protected ResourceType upgradeResourceType;
	[DataSource(DataSourceType.Static)]
	[SerializeField]
	protected List<TroopsLevelData> stats = new List<TroopsLevelData>();

	public void OnDataPopulated() {}

	#region ITroopDataForTransactions

	public int UpgradeResourceType
	{
		get
		{
			return (int) upgradeResourceType;
		}
	}

	public int Subtype
	{
		get
		{
			return (int) troopsType;
		}
	}

	public int SpaceInTroopContainer
	{
		get
		{
			return size;
		}
	}

	public int TimeInCreationQueueInSeconds
	{
		get
		{
			return trainingTime;
		}
	}

	public int CreationResourceType
	{
		get
		{
			return (int) summoningResourceType;
		}
	}

	#endregion

	public int LevelCount
	{
		get
		{
			return stats.Count;
		}
	}

	public TroopsLevelData GetDataForLevel(int level)
	{
		// The range check uses the entry count, so it assumes levels 1 through Count are all
		// present; with 3 entries, a request for 0 or 4 logs a warning and returns level 1.
		if ((level < 1) || (level > LevelCount))
		{
			Debug.LogWarning("Invalid troop level data requested: " + level + " (" + LevelCount + ")");
			return InternalGetLevelData(1);
		}

		return InternalGetLevelData(level);
	}

	private TroopsLevelData InternalGetLevelData(int level)
	{
		// Find returns null when no entry carries that level, including level 1 on an empty list.
		return stats.Find(d => d.Level == level);
	}
}
