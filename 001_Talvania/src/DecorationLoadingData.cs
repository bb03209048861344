/*
 * Adds the decoration's subtype to an element's saved state and writes it into the table that the
 * base class builds.
 */
using System.Collections;

/// <summary>
/// The saved state of a decoration.
/// </summary>
[System.Serializable]
public class DecorationLoadingData : ElementLoadingData
{
	private const string SUBTYPE = "subtype";

	[DataSource(DataSourceType.Backend, defaultValue = DecorationSubtype.TreeBirch)]
	public DecorationSubtype subtype;

	public override int SubtypeAsInt
	{
		get { return (int)subtype; }
	}

	public override Hashtable ToHashTable()
	{
		Hashtable table = base.ToHashTable();
		// Stored as the enum's name, not the number SubtypeAsInt returns.
		table.Add(SUBTYPE, subtype.ToString());
		return table;
	}
}
