/// <summary>
/// Member-targeted message of type Promote, sending userId and affectedId in its body.
/// </summary>
public class PromoteMessage : GuildMemberMessage
{
    public PromoteMessage (string userId, string affectedId) : base (userId, affectedId)
    {
    }

    protected override ChatMessageType Type {
        get { return ChatMessageType.Promote; }
    }
}
