using System.Collections;

/// <summary>
/// The saved state of one element of a town (a building, an obstacle, a decoration...): its id,
/// the tile it stands on and the wait it may be in. Subclasses add the subtype.
/// </summary>
[System.Serializable]
public abstract class ElementLoadingData : IContainer, IContainerToHashtable
{
	private const string ID = "id";
	private const string LOWEST_TILE = "lowestTile";
	private const string TIME_GATE = "timeGate";

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	public string id = string.Empty;

	[DataSource(DataSourceType.Backend)]
	public Tile lowestTile = new Tile();

	[DataSource(DataSourceType.Backend, optional = true)]
	public TimeGate timeGate = new TimeGate();

	public abstract int SubtypeAsInt { get; }

	public virtual void OnDataPopulated()
	{
	}

	public virtual Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		table.Add(ID, id);
		table.Add(LOWEST_TILE, lowestTile.ToHashTable());
		table.Add(TIME_GATE, timeGate.ToHashTable());
		return table;
	}
}
