using UnityEngine;

/// <summary>
/// The tutorial scene that the player has reached, kept in PlayerPrefs, so that a tutorial left
/// halfway starts again at that scene. Each tutorial scene saves itself when it starts; LoadScene
/// loads the saved one, or the My Kingdom start scene (the first) when none is saved.
/// </summary>
public class TutorialDataProgress
{
	/// <summary>
	/// Stored as its number.
	/// </summary>
	private enum TutorialScene
	{
		None = 0,
		MyKingdomStart = 1,
		Raid = 2,
		MyKingdomBuilder = 3,
		SinglePlayer = 4,
		MyKingdomFinish = 5
	}

	private TutorialKeysCollections Keys
	{
		get { return TutorialKeysCollections.Instance; }
	}

	private TutorialScene SavedScene
	{
		get { return (TutorialScene)PlayerPrefs.GetInt(Keys.KEY_PROGRESS_SCENE_TUTORIAL, (int)TutorialScene.None); }
	}

	public void SaveProgressAtMyKingdomStartScene()
	{
		Save(TutorialScene.MyKingdomStart);
	}

	public void SaveProgressAtRaidScene()
	{
		Save(TutorialScene.Raid);
	}

	public void SaveProgressAtMyKingdomBuilderScene()
	{
		Save(TutorialScene.MyKingdomBuilder);
	}

	public void SaveProgressAtSinglePlayerScene()
	{
		Save(TutorialScene.SinglePlayer);
	}

	public void SaveProgressAtMyKingdomFinishScene()
	{
		Save(TutorialScene.MyKingdomFinish);
	}

	/// <summary>
	/// The raid scenes are raided with the troops and the dragons selected for raids of the saved
	/// tutorial kingdom, which is read back first, as they save it at their end; the dragons' raid
	/// data comes from dragonData. Going back to the start scene starts the tutorial over, as the
	/// start scene deletes the saved data.
	/// </summary>
	public void LoadScene(DragonDataCollectionContainer dragonData)
	{
		DragonLevelLoader loader = DragonLevelLoader.Instance;
		switch (SavedScene)
		{
			case TutorialScene.Raid:
				loader.LoadRaidTutorialScene(CreateDataForRaid(dragonData));
				break;
			case TutorialScene.MyKingdomBuilder:
				loader.LoadMyKingdomTutorialBuilderScene();
				break;
			case TutorialScene.SinglePlayer:
				loader.LoadSinglePlayerTutorialScene(CreateDataForRaid(dragonData));
				break;
			case TutorialScene.MyKingdomFinish:
				loader.LoadMyKingdomTutorialFinishScene();
				break;
			default:
				loader.LoadMyKingdomTutorialStartScene();
				break;
		}
	}

	private void Save(TutorialScene scene)
	{
		PlayerPrefs.SetInt(Keys.KEY_PROGRESS_SCENE_TUTORIAL, (int)scene);
		PlayerPrefs.Save();
	}

	private DragonLoadingDataForRaid CreateDataForRaid(DragonDataCollectionContainer dragonData)
	{
		Locator.TutorialDataManager.LoadData();
		DragonLoadingDataForRaid dataForRaid = new DragonLoadingDataForRaid();
		dataForRaid.troops.Troops.AddRange(new TutorialDataTroops().GetTroops(Keys.KEY_TROOPS_AT_KINGDOM_PREFS));
		dataForRaid.dragons = new TutorialDataDragons().GetDragons(Keys.KEY_DRAGONS_AT_KINGDOM_PREFS).GetLoadingDatasForRaid(dragonData);
		return dataForRaid;
	}
}
