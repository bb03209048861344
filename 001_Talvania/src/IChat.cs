using System;

/// <summary>
/// The chat connection: sends messages, hands received notifications to its handler and tells when
/// it goes on or off line.
/// </summary>
public interface IChat
{
	INotificationHandler NotificationHandler { get; set; }

	Action ConnectionStateChanged { get; set; }

	Action<string> GizmoUsed { get; set; }

	bool IsConnected { get; }

	void Send(IMessage message);

	/// <summary>
	/// The player's town is loaded: the chat connects, if the player has an account.
	/// </summary>
	void OnSceneLoaded();
}
