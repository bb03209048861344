/*
 * Plain container for one obstacle's static data: its type, its subtype, how long removal takes,
 * and what removal costs in which resource, each declaring a default value for its data source.
 */
using UnityEngine;

public class ObstacleDataContainer : IContainer 
{
	[DataSource(DataSourceType.Static, defaultValue = ObstacleType.Undefined)]
	public ObstacleType type;
	[DataSource(DataSourceType.Static, defaultValue = ObstacleSubtype.Undefined)]
	public ObstacleSubtype subType;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int removalTime;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int removalCost;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public ResourceType removalCostResourceType;
	public void OnDataPopulated() {}
}
