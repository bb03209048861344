/// <summary>
/// The kinds of message sent to the chat server; a message's type goes out as its name with a
/// lower-case first letter ("text", "guildText").
/// </summary>
public enum ChatMessageType
{
    Register,
    Text,
    GuildText,
    Join,
    Leave,
    KickOut,
    Promote,
    Demote,
    PromoteToLeader,
    AskForGizmo,
    SendGizmo
}
