using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inbox: a row for each message, with its sender, its text and how long ago it came.
/// </summary>
public class UIInboxList : MonoBehaviour
{
	[SerializeField] private UIScrollList scrollList;
	[SerializeField] private UIInboxItem itemPrefab;
	[SerializeField] private UILabel emptyListLabel;

	private List<InboxMessageDataContainer> messages = new List<InboxMessageDataContainer>();

	public void Setup(List<InboxMessageDataContainer> messages)
	{
		this.messages = messages;
		RefreshItems();
	}

	/// <summary>
	/// Builds the rows again from the messages last set up.
	/// </summary>
	public void RefreshItems()
	{
		scrollList.ClearList(true);
		foreach (InboxMessageDataContainer message in messages)
		{
			UIInboxItem item = Instantiate(itemPrefab) as UIInboxItem;
			item.Setup(message);
			scrollList.AddItem((IUIListObject)item);
		}
		emptyListLabel.gameObject.SetActive(messages.Count == 0);
	}
}
