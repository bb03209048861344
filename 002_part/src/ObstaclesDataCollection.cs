/*
 * Looks up the removal cost and removal time for an obstacle subtype in the statically loaded
 * obstacle list.
 */
using System.Collections.Generic;
using Talvania.Utils;

public class ObstaclesDataCollection : IContainer
{
	[UnityEngine.SerializeField]
	[DataSource(DataSourceType.Static)]
	public List<ObstacleDataContainer> obstacles = new List<ObstacleDataContainer>();

	public ResourceAmount GetRemoveCostFromSubtype(int subtype)
	{
		// Find returns the first entry whose subtype matches, or null when none does; reading its
		// fields then raises NullReferenceException.
		ObstacleDataContainer data = obstacles.Find (x => (int) x.subType == subtype);
		return new ResourceAmount((int)data.removalCostResourceType, data.removalCost);
	}
	
	public float GetRemovalTimeFromSubtype(int subtype)
	{
		ObstacleDataContainer data = obstacles.Find (x => (int) x.subType == subtype);
		return data.removalTime;
	}


	public void OnDataPopulated() {}
}
