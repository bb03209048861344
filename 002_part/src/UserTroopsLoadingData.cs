/*
 * Holds the user's loaded troop counts and writes them into a troop descriptions object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UserTroopsLoadingData : IContainer
{
	[DataSource(DataSourceType.Static)]
	[SerializeField]
	private List<TroopsLoadingData> troopsData;

	public void OnDataPopulated() 
	{
		// Runs after population and drops entries that are Invalid or undefined in TroopSubtype,
		// so AddTroopDescriptions only sees known subtypes.
		troopsData.RemoveAll(t => t.subtype == TroopSubtype.Invalid || !Enum.IsDefined(typeof(TroopSubtype), t.subtype));
	}

	public void AddTroopDescriptions(TroopInstanceDescriptions troops)
	{
		foreach (TroopsLoadingData troop in troopsData)
		{
			troops.SetAmount(troop.amount, (int)troop.subtype);
		}
	}
}
