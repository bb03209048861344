/*
 * Guild message of type SendGizmo that carries a gizmo id and a message id in addition to userId
 * and guildId.
 */
using System.Collections;

public class SendGizmoMessage : GuildMessage
{
    private string gizmoId;
    private string messageId;

    public SendGizmoMessage(string userId, string guildId, string gizmoId, string messageId) : base(userId, guildId)
    {
        this.gizmoId = gizmoId;
        this.messageId = messageId;
    }

    protected override ChatMessageType Type
    {
        get { return ChatMessageType.SendGizmo; }
    }

    protected override Hashtable GetMessageBody()
    {
        Hashtable messageBody = base.GetMessageBody();
        messageBody["gizmoId"] = gizmoId;
        // The messageId goes out under the key requestId, while the log text labels the same value
        // messageId.
        messageBody["requestId"] = messageId;
        return messageBody;
    }

    protected override string GetBodyString()
    {
        return base.GetBodyString() + " gizmoId: " + gizmoId + " messageId: " + messageId;
    }
}
