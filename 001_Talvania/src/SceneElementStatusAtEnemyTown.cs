/// <summary>
/// What is kept of a raided town's elements through the raid; a game adds what it keeps.
/// </summary>
public class SceneElementStatusAtEnemyTown
{
}
