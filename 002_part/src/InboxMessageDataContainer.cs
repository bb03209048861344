/// <summary>
/// One inbox message; the inbox lists them by the seconds elapsed since they were sent.
/// </summary>
[System.Serializable]
public class InboxMessageDataContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int elapsedTime;

	public int ElapsedTime
	{
		get { return elapsedTime; }
	}

	public void OnDataPopulated()
	{
	}
}
