/// <summary>
/// Message of type Leave whose body carries only the userId.
/// </summary>
public class LeaveMessage : Message
{
    public LeaveMessage (string userId) : base (userId)
    {
    }

    protected override ChatMessageType Type {
        get { return ChatMessageType.Leave; }
    }
}
