using UnityEngine;

/// <summary>
/// Sets up a tutorial raid. From Awake on, before the raid is loaded, the raid gets the
/// tutorial's dragon when the player takes none along, and the camera gets the blocks of the
/// settings. As a step it has nothing to wait for and ends at once.
/// </summary>
public class EnemyKingdomSettingTutorialStep : TutorialStep
{
	[SerializeField]
	private TutorialKingdomSettings settings = new TutorialKingdomSettings();

	[SerializeField]
	private DragonAtEnemyKingdomLoadingData tutorialDragonData;

	protected DragonLevelLoader Loader
	{
		get { return DragonLevelLoader.Instance; }
	}

	#region MonoBehaviour
		protected override void Awake()
		{
			base.Awake();

			InitializeDragons();
			InitializeCamera();
		}
	#endregion

	protected virtual void InitializeDragons()
	{
		if (Loader.DragonDataForRaid.dragons.Count == 0)
		{
			Loader.DragonDataForRaid.dragons.Add(tutorialDragonData);
		}
	}

	/// <summary>
	/// The camera controller is looked for, as its own Awake may not have run yet.
	/// </summary>
	void InitializeCamera()
	{
		TutorialEnemyKingdomCameraBehavioursController cameraController = FindObjectOfType<TutorialEnemyKingdomCameraBehavioursController>();
		if (cameraController != null)
		{
			cameraController.SetSettings(settings);
		}
	}

	public override void StartStep(System.Action EndCallback)
	{
		base.StartStep(EndCallback);
		EndStep();
	}
}
