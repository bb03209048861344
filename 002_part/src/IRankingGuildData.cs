/// <summary>
/// One guild's row of the guilds' leaderboard.
/// </summary>
public interface IRankingGuildData
{
    string Id { get; }

    string Name { get; }

    int Honor { get; }

    int Members { get; }

    int Position { get; }

    GuildType Type { get; }
}
