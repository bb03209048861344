/*
 * Guild chat tab: it accepts only GuildUserMessage instances and sends text tagged with the
 * current guild id. When a message item reports a gizmo send, the matching stored message is
 * looked up by id and marked. A log line is written whether or not it is found.
 */
using Talvania.Utils;

public class UIChatGuild : UIChatBase
{
    protected override ChatHistoryType ChatHistoryType
    {
        get { return ChatHistoryType.Guild; }
    }
    
    protected override bool MessageCanBeAdded(IChatMessage message)
    {
        return (message as GuildUserMessage) != null;
    }
    
    string GuildId
    {
        get { return DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId; }
    }

    protected override void SendMessage()
    {
        if (CanSendMessage)
        {
            Locator.Chat.Send(new GuildTextMessage(UserId, GuildId, textfield.text));
            textfield.Text = string.Empty;
        }
    }

    protected override void OnSendGizmo(string id)
    {
        // Only messages this tab already holds can be marked.
        IChatMessageData msgData = messages.Find(i => i.Id == id);
        if (msgData != null)
        {
            GuildUserMessage msg = msgData as GuildUserMessage;

            Logger.Log("Send Gizmo To: " + msg.ReceiverName, DebugLogType.Chat);
            msg.OnSendGizmo();
        }
        else
        {
            Logger.Log("Missing Gizmo Message: " + id, DebugLogType.Chat);
        }
    }
}
