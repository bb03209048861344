/*
 * Adds a troop subtype to the base troop summoning data, exposes it as an integer subtype, and
 * appends its enum name to the serialized hashtable.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DragonTroopSummoningData : TroopSummoningData
{
	#region Fields

	private const string TROOPS_TYPE = "troopsType";
	
	[DataSource(DataSourceType.Static)]
	public TroopSubtype troopsType = TroopSubtype.Invalid;

	#endregion

	#region Properties

	public override int Subtype
	{
		get
		{
			return (int) troopsType;
		}
	}

	#endregion

	#region Methods

	public override Hashtable ToHashTable()
	{
		Hashtable summoningElement = base.ToHashTable();
		
		// Hashtable.Add throws if the base table already holds this key.
		summoningElement.Add(TROOPS_TYPE, troopsType.ToString());
		
		return summoningElement;
	}

	#endregion
}
