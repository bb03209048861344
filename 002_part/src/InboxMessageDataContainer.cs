/// <summary>
/// One inbox message; the inbox lists them by the seconds elapsed since they were sent.
/// </summary>
[System.Serializable]
public class InboxMessageDataContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int elapsedTime;

	[DataSource(DataSourceType.Backend, defaultValue = "", optional = true)]
	private string senderName = string.Empty;

	[DataSource(DataSourceType.Backend, defaultValue = "", optional = true)]
	private string message = string.Empty;

	public int ElapsedTime
	{
		get { return elapsedTime; }
	}

	public string SenderName
	{
		get { return senderName; }
	}

	public string Message
	{
		get { return message; }
	}

	public void OnDataPopulated()
	{
	}
}
