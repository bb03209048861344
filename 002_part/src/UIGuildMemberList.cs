/*
 * Shows a scrolling list of guild members using a fixed pool of item views created once in Awake.
 * SetUp resets the pool and fills at most MaxItems entries, in input order.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIGuildMemberList : MonoBehaviour, IHideable {


	[SerializeField] private UIScrollListUtils scrollListUtils;
	[SerializeField] private UIGuildMemberListItem memberItemPrefab;

	List<UIGuildMemberListItem> items = new List<UIGuildMemberListItem>();

	public int Count { get; private set; }

	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	void Awake()
	{
		Count = 0;
		items = scrollListUtils.InstantiateComponents<UIGuildMemberListItem>(memberItemPrefab);
	}

	public void SetUp(List<IGuildMemberItemDataForUI> members, GuildMemberType playerMemberType)
	{
		ResetList();
        int itemsAdded = 0;
		// Count is the full member count, even when the list shows fewer members.
		Count = members.Count; 
        for (int i =0; i< members.Count && i < scrollListUtils.MaxItems; i++ )
		{
            IGuildMemberItemDataForUI memberData = members [i];
            // Writes the 1-based position back into the member's data, so the third member shown
            // gets 3.
            memberData.Position = itemsAdded + 1;
            items[itemsAdded].SetUp(memberData, playerMemberType);
            scrollListUtils.AddItemToScrollList(items[itemsAdded].gameObject);
            itemsAdded++;
		}
	}

	private void ResetList(){
		scrollListUtils.ResetComponents(items);
	}
}
