/*
 * Fills one inbox row from a message: its sender, its text, and how long ago it came, as a
 * localized time.
 */
using UnityEngine;

/// <summary>
/// One inbox message in the inbox list.
/// </summary>
public class UIInboxItem : UIListItemContainer
{
	[SerializeField] private UILabel senderLabel;
	[SerializeField] private UILabel messageLabel;
	[SerializeField] private UILabel timeLabel;

	public void Setup(InboxMessageDataContainer message)
	{
		senderLabel.Text = message.SenderName;
		messageLabel.Text = message.Message;
		// Uses the same formatter and flag as the raid history rows' times.
		timeLabel.Text = UITools.SecondsToLocalizedStringForTimeProgress(message.ElapsedTime, true);
	}
}
