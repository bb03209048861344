/*
 * Holds one externally populated record that pairs a dragon subtype with its base egg type. Both
 * fields default to Invalid, are exposed read-only, and need no work after population.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BaseDragonDataForTransactions : IContainer
{
    [DataSource(DataSourceType.External,defaultValue=DragonType.Invalid)]
    private DragonType baseEggType;
    
    [DataSource(DataSourceType.External,defaultValue=DragonSubtype.Invalid)]
	private DragonSubtype subType;

    public BaseDragonDataForTransactions() { }

    public void OnDataPopulated()
    {
    }

	public DragonType BaseEggType { get{ return baseEggType; } }
    public DragonSubtype Subtype { get { return subType; } }
}
