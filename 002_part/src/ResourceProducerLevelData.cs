using System;
using UnityEngine;

/// <summary>
/// A level of a resource producer: besides its capacity, how much it produces per hour and what
/// a boost costs.
/// </summary>
[Serializable]
public class ResourceProducerLevelData : ResourceBuildingLevelData
{
	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 0)]
	protected int productionPerHour;

	[SerializeField]
	[DataSource(DataSourceType.General, defaultValue = 0, optional = true)]
	protected int boostCost;

	public int ProductionPerHour
	{
		get { return productionPerHour; }
	}

	public int BoostCost
	{
		get { return boostCost; }
	}
}
