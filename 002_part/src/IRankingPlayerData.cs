/// <summary>
/// One player's row of the players' leaderboard.
/// </summary>
public interface IRankingPlayerData
{
    string Id { get; }

    string Name { get; }

    int Honor { get; }

    int Level { get; }

    int Position { get; }
}
