/// <summary>
/// Sent as type "askForGizmo"; the body carries userId, guildId and text.
/// </summary>
public class AskForGizmoMessage : GuildTextMessage
{

    public AskForGizmoMessage (string userId, string guildId, string text) : base (userId, guildId, text)
    {
    }

    protected override ChatMessageType Type
    {
        get { return ChatMessageType.AskForGizmo; }
    }
}
