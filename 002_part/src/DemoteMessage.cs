/// <summary>
/// Member-targeted message of type Demote, carrying userId and affectedId in its body.
/// </summary>
public class DemoteMessage : GuildMemberMessage
{
    public DemoteMessage (string userId, string affectedId) : base (userId, affectedId)
    {
    }

    protected override ChatMessageType Type
    {
        get { return ChatMessageType.Demote; }
    }
}
