/// <summary>
/// Adds no members to LevelAttributes and only supplies a dragon-specific subtype.
/// </summary>
public class DragonLevelAttributes : LevelAttributes
{
}
