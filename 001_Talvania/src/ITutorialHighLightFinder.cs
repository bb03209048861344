/// <summary>
/// Finds what the tutorial highlights in the scene: the highlights register here once their
/// element is set up, and the tutorial panel shows those of the step it shows.
/// </summary>
public interface ITutorialHighLightFinder
{
	void AddHighLight(UITutorialHighLightBase highLight);

	void RemoveHighLight(UITutorialHighLightBase highLight);

	void TryShowHighLight(UITutorialHighLightBase highLight);

	void ShowHighLights(TutorialSequences sequence, string stepName);

	void HideHighLights();
}
