/// <summary>
/// Finds the tutorial's highlights in the scene, for the tutorial panel that has none of its own.
/// </summary>
public class UITutorialHighlightFinder : ITutorialHighLightFinder
{
}
