/// <summary>
/// A player's standing in a guild, read by name from the chat server.
/// </summary>
public enum GuildMemberType
{
    Invalid,
    NoMember,
    Guest,
    Regular,
    Officer,
    Leader
}
