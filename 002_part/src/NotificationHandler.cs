/*
 * Stores parsed notifications in per-channel chat histories and in the user state, and reports
 * them later when Check is polled. Handle only stores data: messages go into the Global or Guild
 * history, and guild membership into the global params. Check, run from Chat.Update each frame,
 * turns what was stored into the NewMessagesReceived and UserStateChanged callbacks. Both
 * histories are created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class NotificationHandler : INotificationHandler
{
    /// <summary>
    /// Receives the history type as an int and every message in that history, not only the new
    /// ones.
    /// </summary>
    public Action<int, ReadOnlyCollection<IChatMessage>> NewMessagesReceived { get; set; }

    public Action UserStateChanged { get; set; }

    /// <summary>
    /// Set by HandleUserStateNotification and cleared by CheckUpToDate, so several state updates
    /// between polls raise one UserStateChanged.
    /// </summary>
    private bool isUserOutdated;
    private Dictionary<ChatHistoryType, ChatHistory> histories;

    public NotificationHandler()
    {
        histories = new Dictionary<ChatHistoryType, ChatHistory>();
        histories.Add (ChatHistoryType.Global, new ChatHistory ());
        histories.Add (ChatHistoryType.Guild, new ChatHistory ());
    }

    public void Check()
    {
        CheckUpToDate();
        CheckMessages(ChatHistoryType.Global);
        CheckMessages(ChatHistoryType.Guild);
    }

    public ReadOnlyCollection<IChatMessage> GetMessages(int messagesType)
    {
        // The int is cast to ChatHistoryType; a value other than Global or Guild throws
        // KeyNotFoundException. Reading also clears that history's new-message flag.
        return histories[(ChatHistoryType)messagesType].GetMessages();
    }

    private void CheckUpToDate()
    {
        if (this.isUserOutdated)
        {
            this.isUserOutdated = false;

            if (UserStateChanged != null)
            {
                UserStateChanged.Invoke();
            }
        }
    }

    private void CheckMessages(ChatHistoryType historyType)
    {
        ChatHistory history;
        // Both keys are added in the constructor and never removed, so the lookup finds a history.
        histories.TryGetValue(historyType, out history);
        
        // Example: two global messages arrive between frames. The next Check sees the flag, reads
        // the history (which clears it) and reports Global with the full list once.
        if (history.HasNewMessages)
        {
            if (NewMessagesReceived != null)
            {
                NewMessagesReceived.Invoke((int) historyType, history.GetMessages());
            }
        }
    }

    public void Handle (INotificaton notification)
    {
        // The checks are independent ifs, so a notification that matches none, including null, is
        // ignored.
        if (notification is UserStateNotification)
        {
            HandleUserStateNotification ((UserStateNotification) notification);
        }

        if (notification is GuildHistoryNotification)
        {
            HandleGuildHistoryNotification ((GuildHistoryNotification) notification);
        }

        if (notification is GuildTextMessageNotification)
        {
            HandleGuildChatMessageNotification ((GuildTextMessageNotification) notification);
        }

        if (notification is TextMessageNotification)
        {
            HandleGlobalChatMessageNotification ((TextMessageNotification) notification);
        }
    }

    private void HandleUserStateNotification (UserStateNotification userStateNotification)
    {
        // The shared guild member info is written before the flag is raised, so listeners read the
        // new values when UserStateChanged fires.
        DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId = userStateNotification.GuildId;
        DragonGlobalParams.Instance.CurrentGuildMemberInfo.Type = userStateNotification.MemberType;
        isUserOutdated = true;
    }

    private void HandleGuildHistoryNotification (GuildHistoryNotification guildHistoryNotification)
    {
        // Replaces the guild history object outright. Its flag is set only if at least one entry
        // parsed, so an empty history is never reported.
        histories[ChatHistoryType.Guild]  = guildHistoryNotification.History;
    }

    private void HandleGuildChatMessageNotification (GuildTextMessageNotification textMessageNotification)
    {
        histories[ChatHistoryType.Guild].Add (textMessageNotification.Message);
    }

    private void HandleGlobalChatMessageNotification (TextMessageNotification textMessageNotification)
    {
        histories[ChatHistoryType.Global].Add (textMessageNotification.Message);
    }
}
