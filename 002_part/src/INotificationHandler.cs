using System;
using System.Collections.ObjectModel;

/// <summary>
/// Keeps the chat histories from the notifications it handles and tells the UI about new messages
/// and user state changes when checked.
/// </summary>
public interface INotificationHandler
{
    Action<int, ReadOnlyCollection<IChatMessage>> NewMessagesReceived { get; set; }

    Action UserStateChanged { get; set; }

    void Check();

    void Handle(INotificaton notification);

    ReadOnlyCollection<IChatMessage> GetMessages(int messagesType);
}
