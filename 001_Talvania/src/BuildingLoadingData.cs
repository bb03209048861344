using System.Collections;

/// <summary>
/// The saved state of a building: an element with a level.
/// </summary>
[System.Serializable]
public abstract class BuildingLoadingData : ElementLoadingData
{
	private const string LEVEL = "level";

	[DataSource(DataSourceType.Backend, defaultValue = 1)]
	public int level = 1;

	public override Hashtable ToHashTable()
	{
		Hashtable table = base.ToHashTable();
		table.Add(LEVEL, level);
		return table;
	}
}
