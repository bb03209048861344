/*
 * Holds one level's entry: its level number and its maximum hit points. Both default to 1 when the
 * external source supplies no value.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DragonDataForTransactionsPerLevel : IContainer, IDragonDataPerLevel
{
	[SerializeField,DataSource(DataSourceType.External,defaultValue=1)]
    private int level = 1;
		
	[SerializeField, DataSource(DataSourceType.External,defaultValue=1)]
    private int hitPoints = 1;

    public DragonDataForTransactionsPerLevel()
    {
    }

    public int Level { get { return level; } }

    public int MaxHitPoints { get { return hitPoints; } }

    public void OnDataPopulated()
    {
    }
}
