/*
 * Holds the saved state of a troop-summoning building: a queue of summoning entries and a boost.
 * ToHashTable adds both to the base table under the keys below, so the data can be written back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ArmyBuildingLoadingData : KingdomBuildingLoadingData
{
	private const string BOOST = "boost";
	private const string TROOP_QUEUE = "troopsSummoningQueue";

	#region [Fields]
	[DataSourceAttribute(DataSourceType.Mandatory)]
	[SerializeField]
	public List<DragonTroopSummoningData> troopsSummoningQueue = new List<DragonTroopSummoningData>();
	
	[DataSourceAttribute(DataSourceType.Mandatory, optional = true)]
	[SerializeField]
	public BoostLoadingData boost = new BoostLoadingData();
	#endregion
	
	#region [Properties]
	/// <summary>
	/// Builds a new list on every read, casting each queued entry to TroopSummoningData. Adding or
	/// removing items in the returned list leaves the stored queue unchanged.
	/// </summary>
	public List<TroopSummoningData> TroopsSummoningQueue 
	{ 	
		get 
		{ 	
			List<TroopSummoningData> troopList = new List<TroopSummoningData>(); 
			foreach (DragonTroopSummoningData troop in troopsSummoningQueue)
			{
				troopList.Add((TroopSummoningData)troop);
			}
			
			return troopList;
		}
	}
	#endregion
	
	public override Hashtable ToHashTable ()
	{
		var ht = base.ToHashTable();
		// Hashtable.Add throws if a key is already present, so these keys must differ from any the
		// base class writes.
		ht.Add(BOOST, boost.ToHashtable());
		ht.Add(TROOP_QUEUE, ListUtils.GetListOfHashTables(troopsSummoningQueue));
		
		return ht;
	}
}
