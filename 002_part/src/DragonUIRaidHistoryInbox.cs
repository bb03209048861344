/*
 * Raid history and inbox window. The first time it is made visible, it fills its defense and
 * attack lists from the session's raid history. While visible, each frame it rebuilds the inbox
 * list whenever the shared message count changes. Whenever the panel manager's current panel
 * changes, it refreshes the items of all three lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class DragonUIRaidHistoryInbox: UIRaidHistoryInbox
{
	#region MonoBehaviour
	[SerializeField] private UIRaidHistoryList historyDefenseList;
	[SerializeField] private UIRaidHistoryList historyAttackList;
	[SerializeField] private UIInboxList inboxList;
	[SerializeField] private UIPanelManager panelManager;
	#endregion

	private UIPanelBase currentPanel ;
	private Boolean isLoading ;
	private int lastMessagesCount ;
	private List<InboxMessageDataContainer> Messages { get { return DragonGlobalParams.Instance.InboxMessages.Messages;}}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			if (value)
			{
				TrySetUp();
			}
			base.IsVisible = value;
		}
	}

	private void TrySetUp()
	{
		// isLoading stays true after the first setup, so later showings keep the history lists as
		// they were first built.
		if(!isLoading)
		{
			historyDefenseList.Setup(GetHistoryRankedList(DragonSessionInformation.Instance.RaidHistory.defense), true);
			historyAttackList.Setup(GetHistoryRankedList(DragonSessionInformation.Instance.RaidHistory.attack),false);
			currentPanel = panelManager.CurrentPanel;
			isLoading = true ;
		}
	}

	private void Update()
	{
		if(IsVisible && Messages.Count != lastMessagesCount)
		{
			inboxList.Setup( GetInboxRankedList(DragonGlobalParams.Instance.InboxMessages.Messages));
			lastMessagesCount = Messages.Count;
		}

		if(currentPanel != panelManager.CurrentPanel)
		{
			SetUp();
		}
	}

	protected override void SetUp()
	{
		currentPanel = panelManager.CurrentPanel;
		inboxList.RefreshItems();
		historyDefenseList.RefreshItems();
		historyAttackList.RefreshItems();
	}

	private List<RaidFieldContainer> GetHistoryRankedList(List<RaidFieldContainer> list)
	{
		// A null history becomes an empty list; otherwise the given list is sorted in place, not
		// copied.
		List<RaidFieldContainer> rankList = list != null ? list : new List<RaidFieldContainer>();
		// Ascending elapsed time puts the most recent attack first.
		rankList.Sort((x,y) => x.elapsedTimeSinsceAttack.CompareTo(y.elapsedTimeSinsceAttack));
		return rankList;
	}

	private List<InboxMessageDataContainer> GetInboxRankedList(List<InboxMessageDataContainer> list)
	{
		List<InboxMessageDataContainer> rankList = list;
		// The shared message list itself is sorted in place, newest first.
		rankList.Sort((x,y) => x.ElapsedTime.CompareTo(y.ElapsedTime));
		return rankList;
	}
}
