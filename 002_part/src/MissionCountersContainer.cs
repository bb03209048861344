/// <summary>
/// The player's counters for the daily missions, kept by the server.
/// </summary>
[System.Serializable]
public class MissionCountersContainer : IContainer
{
	/// <summary>
	/// Every counter below is read from the backend data and is 0 when the data doesn't give a
	/// value for it.
	/// </summary>
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int troopsDeployed;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int collectedIron;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int collectedLumber;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int destroyedDrakecapults;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int hatchedEggs;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int sacrificedDragons;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int stolenEggs;

	/// <summary>
	/// Stolen iron and lumber are counted apart, as are collected iron and lumber.
	/// </summary>
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int stolenIron;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int stolenLumber;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int winnedRaids;

	/// <summary>
	/// These are getters only, and nothing in this class changes a counter after the data is
	/// populated, so the values stay as received.
	/// </summary>
	public int TroopsDeployed { get { return troopsDeployed; } }
	public int CollectedIron { get { return collectedIron; } }
	public int CollectedLumber { get { return collectedLumber; } }
	public int DestroyedDrakecapults { get { return destroyedDrakecapults; } }
	public int HatchedEggs { get { return hatchedEggs; } }
	public int SacrificedDragons { get { return sacrificedDragons; } }
	public int StolenEggs { get { return stolenEggs; } }
	public int StolenIron { get { return stolenIron; } }
	public int StolenLumber { get { return stolenLumber; } }
	public int WinnedRaids { get { return winnedRaids; } }

	/// <summary>
	/// This needs no work once the fields are filled, as no counter is derived from another.
	/// </summary>
	public void OnDataPopulated()
	{
	}
}
