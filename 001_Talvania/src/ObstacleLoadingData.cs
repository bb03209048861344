/*
 * Adds an obstacle's subtype to the saved element state; it stays Undefined until set, and the
 * table gets its name rather than its number.
 */
using System.Collections;

/// <summary>
/// The saved state of an obstacle.
/// </summary>
[System.Serializable]
public class ObstacleLoadingData : ElementLoadingData
{
	private const string SUBTYPE = "subtype";

	[DataSource(DataSourceType.Backend, defaultValue = ObstacleSubtype.Undefined)]
	public ObstacleSubtype subtype = ObstacleSubtype.Undefined;

	public override int SubtypeAsInt
	{
		// The cast gives the enum's declared value, so Undefined yields -1.
		get { return (int)subtype; }
	}

	public override Hashtable ToHashTable()
	{
		Hashtable table = base.ToHashTable();
		table.Add(SUBTYPE, subtype.ToString());
		return table;
	}
}
