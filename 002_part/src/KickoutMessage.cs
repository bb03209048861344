/// <summary>
/// Member-targeted message of type KickOut, sending userId and affectedId in its body.
/// </summary>
public class KickoutMessage : GuildMemberMessage
{
    public KickoutMessage (string userId, string affectedId) : base (userId, affectedId)
    {
    }

    protected override ChatMessageType Type {
        get { return ChatMessageType.KickOut; }
    }
}
