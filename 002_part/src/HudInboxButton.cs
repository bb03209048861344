/*
 * Inbox button that badges the number of unread inbox messages and opens the raid history inbox
 * when pressed. The badge refreshes at Start and whenever the polled count differs from the last
 * value seen.
 */
using UnityEngine;

public class HudInboxButton : UIButtonBase
{
	[SerializeField] private UIBadgeManager badge;
	private int lastMessagesNotReaded;

	private DragonGlobalParams GlobalParams
	{
		get { return DragonGlobalParams.Instance; }
	}

	private int NotReadedMessages
	{
		get { return this.GlobalParams.InboxMessages != null ? this.GlobalParams.InboxMessages.NotReadedMessages : 0; }
	}

	public override void Start ()
	{
		RefreshBadge();
		base.Start ();
	}

	private void Update ()
	{
		if(this.GlobalParams != null && NotReadedMessages != lastMessagesNotReaded)
		{
			RefreshBadge();
			lastMessagesNotReaded = NotReadedMessages;
		}
	}

	public void RefreshBadge()
	{
		if(DragonSessionInformation.Instance != null && DragonGlobalParams.Instance.InboxMessages != null)
		{
			int count = DragonGlobalParams.Instance.InboxMessages.NotReadedMessages;

			// A positive count shows the badge with that number, while zero hides it only if it is
			// visible.
			if(count > 0)
			{
				badge.Show(count);
			}
			else if (badge.IsVisible)
			{
				badge.Hide();
			}
		}
	}

	protected override void OnButtonPressed()
	{
		(Locator.UIForMyTown as DragonUIForMyKingdom).OpenRaidHistoryInbox();
		base.OnButtonPressed();
	}
}
