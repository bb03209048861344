using System.Collections;

/// <summary>
/// A tile of the town grid, by row and column. The server sends it as a table with both values.
/// </summary>
[System.Serializable]
public class Tile : IContainer, IContainerToHashtable
{
	private const string ROW = "row";
	private const string COLUMN = "column";

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int row;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int column;

	public Tile()
	{
	}

	public Tile(int row, int column)
	{
		this.row = row;
		this.column = column;
	}

	/// <summary>
	/// True when both row and column lie within the terrain, from 0 to the terrain size minus one.
	/// </summary>
	public bool IsInsideGameplayArea
	{
		get
		{
			int size = SharedConstants.GetTerrainSize();
			return row >= 0 && row < size && column >= 0 && column < size;
		}
	}

	public static bool AreTilesEqual(Tile tile1, Tile tile2)
	{
		return tile1.row == tile2.row && tile1.column == tile2.column;
	}

	public void OnDataPopulated()
	{
	}

	public Hashtable ToHashTable()
	{
		Hashtable table = new Hashtable();
		table.Add(ROW, row);
		table.Add(COLUMN, column);
		return table;
	}

	public override string ToString()
	{
		return "(" + row + ", " + column + ")";
	}
}
