/// <summary>
/// Marks the HUD of an element of a replayed town.
/// </summary>
public interface ISceneElementHud
{
}
