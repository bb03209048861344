using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The troops of a town or of a raid: one description per subtype, with its amount and level.
/// A subtype gets its description the first time its amount or level is set.
/// </summary>
[System.Serializable]
public class TroopInstanceDescriptions : IContainer, IContainerToHashtable
{
	private const string TROOPS = "troops";

	[DataSource(DataSourceType.Backend)]
	[UnityEngine.SerializeField]
	private List<TroopInstancesDescription> troops = new List<TroopInstancesDescription>();

	public List<TroopInstancesDescription> Troops
	{
		get { return troops; }
	}

	/// <summary>
	/// A new list on each read, with the subtypes that have at least one troop.
	/// </summary>
	public List<TroopInstancesDescription> NonZeroAmountTroops
	{
		get { return troops.FindAll(t => t.amount > 0); }
	}

	/// <summary>
	/// Level 1 for a subtype with no description yet.
	/// </summary>
	public int GetLevel(int subtype)
	{
		TroopInstancesDescription troop = Find(subtype);
		return troop != null ? troop.level : 1;
	}

	public void SetLevel(int subtype, int level)
	{
		GetOrAdd(subtype).level = level;
	}

	public void SetAmount(int amount, int subtype)
	{
		GetOrAdd(subtype).amount = amount;
	}

	public void IncreaseAmount(int subtype)
	{
		GetOrAdd(subtype).amount++;
	}

	private TroopInstancesDescription Find(int subtype)
	{
		return troops.Find(t => t.subtype == subtype);
	}

	private TroopInstancesDescription GetOrAdd(int subtype)
	{
		TroopInstancesDescription troop = Find(subtype);
		if (troop == null)
		{
			troop = new TroopInstancesDescription(0, 1, subtype);
			troops.Add(troop);
		}
		return troop;
	}

	public void OnDataPopulated()
	{
	}

	public Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		table.Add(TROOPS, ListUtils.GetListOfHashTables(troops));
		return table;
	}
}
