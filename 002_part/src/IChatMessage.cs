/// <summary>
/// A message shown in a chat: who sent it, to whom, when, and the gizmo it asks for or carries.
/// </summary>
public interface IChatMessage
{
    string Id { get; }

    string PreviousMessageId { get; }

    string IssuerId { get; }

    string IssuerName { get; }

    GuildMemberType IssuerMemberType { get; }

    int ElapsedTime { get; }

    string ReceiverId { get; }

    string ReceiverName { get; }

    string Message { get; }

    string GuildName { get; }

    bool IsAwaitingForGizmo { get; }

    GizmoData Gizmo { get; }
}
