/*
 * Groups per-type stat lists under one base dragon type, as populated from external data.
 * GetDataPerDragonType returns the first list whose type matches the request; when none matches,
 * it logs a warning naming both the requested type and the base type, then returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class DragonDataForTransactionsPerBaseDragonType : IContainer
{
    [SerializeField,DataSource(DataSourceType.External,defaultValue=DragonType.Invalid)]
    private DragonType baseType;

    [DataSource(DataSourceType.External)]
    private List<DragonDataForTransactionsPerDragonType> types = new List<DragonDataForTransactionsPerDragonType>();
    
    public DragonDataForTransactionsPerBaseDragonType() { }

    public DragonType BaseType { get { return baseType; } }

    public void OnDataPopulated()
    {
    }

	public DragonDataForTransactionsPerDragonType GetDataPerDragonType(DragonType dragonType)
	{
		DragonDataForTransactionsPerDragonType data = types.Find(c => c.Type == dragonType);
		if (data == null)
		{
			Debug.LogWarning("There is no data for type: " + dragonType + " on baseType: " + baseType);
		}
		return data;
	}
}
