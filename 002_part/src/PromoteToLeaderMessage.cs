/// <summary>
/// Member-targeted message of type PromoteToLeader, with userId and affectedId in its body.
/// </summary>
public class PromoteToLeaderMessage : GuildMemberMessage {

	public PromoteToLeaderMessage (string userId, string affectedId) : base (userId, affectedId)
	{
	}

	protected override ChatMessageType Type {
		get { return ChatMessageType.PromoteToLeader; }
	}
}
