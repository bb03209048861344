/*
 * Holds a list of troop entries that callers fill with AddTroopData and search by Subtype with
 * GetData.
 */
using System;
using System.Collections.Generic;

/** Contains the data modified by a transaction that affects troops. */
[Serializable]
public class TroopDatasForTransactions
{
	private List<ITroopDataForTransactions>	troopDatas = new List<ITroopDataForTransactions>();

	public TroopDatasForTransactions()
	{
	}

	public List<ITroopDataForTransactions> TroopDatas
	{
		get { return this.troopDatas; }
	}

	/// <summary>
	/// Returns the first entry with that subtype, or null if none; duplicates are allowed.
	/// </summary>
	public ITroopDataForTransactions GetData(int subtype)
	{
		return this.troopDatas.Find((d) => d.Subtype == subtype);
	}

	public void AddTroopData(ITroopDataForTransactions data)
	{
		this.troopDatas.Add(data);
	}
}
