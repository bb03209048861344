/// <summary>
/// A notification from the chat server. The server sends the member's name, as it is written here,
/// under "type"; the attribute names the class that reads the rest of the notification.
/// </summary>
public enum NotificationType
{
	[NotificationInfo(typeof(TextMessageNotification))]
	TextMessage,

	[NotificationInfo(typeof(GuildTextMessageNotification))]
	GuildTextMessage,

	[NotificationInfo(typeof(GuildHistoryNotification))]
	GuildHistory,

	[NotificationInfo(typeof(UserStateNotification))]
	UserState,

	[NotificationInfo(typeof(SendGizmoNotification))]
	SendGizmo,

	[NotificationInfo(typeof(SendGizmoErrorNotification))]
	SendGizmoError
}
