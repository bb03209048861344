using System.Collections;
using UnityEngine;

/// <summary>
/// Starts the tutorial of a tutorial scene once the scene's town is loaded and its HUD set up: its
/// controller of managers when it has one (the builder scene), else its only manager.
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
		StartCoroutine(StartTutorialNextFrame());
	}

	/// <summary>
	/// The scene's HUD sets itself up on the frame after the load; the steps rely on it (a raid's
	/// dragon units select the dragon the player deploys).
	/// </summary>
	IEnumerator StartTutorialNextFrame()
	{
		yield return null;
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
