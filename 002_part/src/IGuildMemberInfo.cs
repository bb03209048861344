/// <summary>
/// The player's place in a guild: the guild's id and the player's rank in it.
/// </summary>
public interface IGuildMemberInfo
{
    GuildMemberType Type { get; }

    string GuildId { get; }
}
