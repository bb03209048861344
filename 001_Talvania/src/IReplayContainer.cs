/// <summary>
/// A replay as it was kept: what the game needs to play it back. The dragon game's container is
/// handed out through this type and read as its own.
/// </summary>
public interface IReplayContainer
{
}
