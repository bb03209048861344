/// <summary>
/// Guild message of type Join; its body carries only userId and guildId.
/// </summary>
public class JoinMessage : GuildMessage
{
    public JoinMessage (string userId, string guildId) : base (userId, guildId)
    {
    }

    protected override ChatMessageType Type {
        get { return ChatMessageType.Join; }
    }
}
