/// <summary>
/// Finds what the tutorial highlights in the scene.
/// </summary>
public interface ITutorialHighLightFinder
{
}
