using UnityEngine;

/// <summary>
/// Starts the tutorial of a tutorial scene once the scene's town is loaded: its controller of
/// managers when it has one (the builder scene), else its only manager.
/// </summary>
public class TutorialStarter : MonoBehaviour
{
	[SerializeField]
	private TutorialControllerOfManagers controller;

	[SerializeField]
	private TutorialManagerBase tutorial;

	void Start()
	{
		TownManager.Instance.SceneLoadedDelegate += StartTutorial;
	}

	void OnDestroy()
	{
		if (TownManager.Instance != null)
		{
			TownManager.Instance.SceneLoadedDelegate -= StartTutorial;
		}
	}

	void StartTutorial()
	{
		TownManager.Instance.SceneLoadedDelegate -= StartTutorial;
		if (controller != null)
		{
			controller.Initialize();
		}
		else
		{
			tutorial.StartTutorial();
		}
	}
}
