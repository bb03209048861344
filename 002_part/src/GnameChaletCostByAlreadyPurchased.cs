/*
 * Pairs an already-purchased count with a cost; both default to 0 in the data source.
 */
using System;

[Serializable]
public class GnameChaletCostByAlreadyPurchased : IContainer
{
	[DataSource(DataSourceType.General, defaultValue=0)]
	public int alreadyPurchasedCount;
	[DataSource(DataSourceType.General, defaultValue=0)]
	public int cost;
	
	public void OnDataPopulated()
	{		
	}
}
