/// <summary>
/// A session start whose device id and game network id lead to two different accounts. The
/// player keeps one of the two profiles.
/// </summary>
public class SyncConflictContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = false)]
	private bool syncConflict;

	[DataSource(DataSourceType.Backend)]
	public SyncConflictProfileContainer profileBasedOnNetworkId = new SyncConflictProfileContainer();

	[DataSource(DataSourceType.Backend)]
	public SyncConflictProfileContainer profileBasedOnTalvaniaId = new SyncConflictProfileContainer();

	public bool HasConflict
	{
		get { return syncConflict; }
	}

	public void OnDataPopulated()
	{
	}
}
