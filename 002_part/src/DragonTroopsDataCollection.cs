/*
 * Holds an optional, statically sourced list of troop containers and repackages it into a
 * transactions collection.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DragonTroopsDataCollection : IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Static, optional = true)]
	protected List<TroopsDataContainer> troops = new List<TroopsDataContainer>();
	
	public List<TroopsDataContainer> Troops
	{
		get
		{
			return troops;
		}
	}

	public void OnDataPopulated() {}

	public TroopDatasForTransactions GetTroopsDataCollection()
	{
		TroopDatasForTransactions troopDatasForTransaction = new TroopDatasForTransactions();
		// Each entry passes through the ITroopDataForTransactions interface that
		// TroopsDataContainer implements, so the cast succeeds for every non-null entry; an empty
		// list returns a collection with nothing added.
		foreach (TroopsDataContainer troopDataContainer in troops)
		{
			troopDatasForTransaction.AddTroopData(troopDataContainer as ITroopDataForTransactions);
		}
		return troopDatasForTransaction;
	}
}
