/// <summary>
/// One of the two accounts of a sync conflict, with what the player needs to tell them apart.
/// </summary>
public class SyncConflictProfileContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	private string talvaniaId;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	private string userName;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int xp;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int honor;

	public string TalvaniaId
	{
		get { return talvaniaId; }
	}

	public string UserName
	{
		get { return userName; }
	}

	public int Xp
	{
		get { return xp; }
	}

	public int Honor
	{
		get { return honor; }
	}

	public void OnDataPopulated()
	{
	}
}
