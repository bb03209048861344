using System;
using System.Collections;

/// <summary>
/// One entry of a summoning queue: a troop subtype and how many of it are queued. The game's
/// subclass says the subtype.
/// </summary>
[Serializable]
public abstract class TroopSummoningData : IContainer, IContainerToHashtable
{
	private const string AMOUNT = "amount";

	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int amount;

	public abstract int Subtype { get; }

	public int Amount
	{
		get { return amount; }
		set { amount = value; }
	}

	public void OnDataPopulated()
	{
	}

	public virtual Hashtable ToHashTable()
	{
		Hashtable summoningElement = new Hashtable();
		summoningElement.Add(AMOUNT, amount);
		return summoningElement;
	}
}
