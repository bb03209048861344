/*
 * Holds how many troops of one subtype there are and at which level, marked as backend data, and
 * writes them out as a table keyed by the three constants.
 */
using System.Collections;

/// <summary>
/// How many troops of one subtype there are, and at which level.
/// </summary>
[System.Serializable]
public class TroopInstancesDescription : IContainer, IContainerToHashtable
{
	private const string AMOUNT = "amount";
	private const string LEVEL = "level";
	private const string SUBTYPE = "subtype";

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int amount;

	/// <summary>
	/// Starts at 1, like its declared default, so a description made with the empty constructor is
	/// at level 1.
	/// </summary>
	[DataSource(DataSourceType.Backend, defaultValue = 1)]
	public int level = 1;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int subtype;

	public TroopInstancesDescription()
	{
	}

	public TroopInstancesDescription(int amount, int level, int subtype)
	{
		this.amount = amount;
		this.level = level;
		this.subtype = subtype;
	}

	public void OnDataPopulated()
	{
	}

	/// <summary>
	/// Builds a new table on each call, so changing the table leaves the fields as they are.
	/// </summary>
	public Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		table.Add(AMOUNT, amount);
		table.Add(LEVEL, level);
		table.Add(SUBTYPE, subtype);
		return table;
	}
}
