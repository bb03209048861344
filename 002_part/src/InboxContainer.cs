using System.Collections.Generic;

/// <summary>
/// The player's inbox: its messages and how many of them are still unread.
/// </summary>
[System.Serializable]
public class InboxContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	private int notReadedMessages;

	[DataSource(DataSourceType.Backend, optional = true)]
	private List<InboxMessageDataContainer> messages = new List<InboxMessageDataContainer>();

	public int NotReadedMessages
	{
		get { return notReadedMessages; }
		set { notReadedMessages = value; }
	}

	public List<InboxMessageDataContainer> Messages
	{
		get { return messages; }
	}

	public void OnDataPopulated()
	{
	}
}
