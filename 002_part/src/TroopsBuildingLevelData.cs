using System;
using UnityEngine;

/// <summary>
/// A level of a building that holds troops: how many troops fit in it.
/// </summary>
[Serializable]
public class TroopsBuildingLevelData : BuildingLevelData
{
	[DataSource(DataSourceType.General, defaultValue = 0)]
	[SerializeField]
	public int troopsCapacity;
}
