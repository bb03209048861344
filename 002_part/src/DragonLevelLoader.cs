/*
 * Maps each game mode to a pair of scene names, a scripts scene and a non-gameplay scene chosen by
 * the rider's DragonFamily, and feeds these pairs to the base LevelLoader's loading routines.
 * NonGameplaySceneNames is the serialized family-to-scene table, looked up in both directions.
 * Tutorials always use the Air scene, and story levels look up their family by index. The typed
 * Data properties cast the base loader's shared loading data, and the Create overrides make the
 * base build the kingdom and raid kinds. A network change sets a reload flag that CheckGameStatus
 * consumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DebugTroopDefinition 
{
    public TroopSubtype subtype;
    public int amount;
    public int level;
}

[Serializable]
public class NonGameplaySceneNamePerFamily
{
	public DragonFamily family;
	public string name;
}

[Serializable]
public class NonGameplaySceneNames
{
	[SerializeField]
	private List<NonGameplaySceneNamePerFamily> names;
	
	public string GetTownSceneNameFromFamily(DragonFamily theFamily)
	{
		// Find returns null when no entry has this family, and reading name from it then throws;
		// if a family appears twice, the first matching entry wins.
		NonGameplaySceneNamePerFamily ret = this.names.Find(n => n.family == theFamily);
		return ret.name;
	}
	
	public DragonFamily GetFamilyFromTownSceneName(string sceneName)
	{
		// Same lookup in reverse, by exact scene name; a name not in the list ends in the same
		// exception.
		NonGameplaySceneNamePerFamily ret = this.names.Find(n => n.name == sceneName);
		return ret.family;
	}
}

public class DragonLevelLoader : LevelLoader 
{
    [SerializeField]
    private List<DebugTroopDefinition> debugTroopsForRaid;
    
    [SerializeField]
    private List<DragonAtEnemyKingdomLoadingData> debugDragonsForRaid;
    
    [SerializeField]
    private List<DragonFamily> familiesForStoryModeLevels;

    [SerializeField]
    private NonGameplaySceneNames nonGameplaySceneNames;

    [SerializeField]
	private string singlePlayerScenePrefix = "Level ";
	[SerializeField]
	private string myKingdomScriptSceneName = "My Kingdom";
	[SerializeField]
	private string pvpRaidScriptSceneName = "PVP Kingdom";
	[SerializeField]
	private string friendSceneName = "Friend Kingdom";
	[SerializeField]
	private string replaySceneName = "Replay Kingdom";
	[SerializeField]
	private string singlePlayerTutorialSceneName;
	[SerializeField]
	private string myKingdomTutorialStartSceneName;
	[SerializeField]
	private string raidTutorialSceneName;
	[SerializeField]
	private string myKingdomTutorialBuilderSceneName;
	[SerializeField]
	private string myKingdomTutorialFinishSceneName;

	public static DragonLevelLoader Instance { get; private set; }
	/// <summary>
	/// These explicit casts throw InvalidCastException if the base holds loading data of another
	/// type.
	/// </summary>
	public LoadingDataForMyKingdom DataForMyKingdom { get { return (LoadingDataForMyKingdom)this.DataForMyTown; } }
	public DragonLoadingDataForRaid DragonDataForRaid { get { return (DragonLoadingDataForRaid)this.DataForRaid; } }
	public DragonLoadingDataForFriendKingdom DragonDataForFriendKingdom { get { return (DragonLoadingDataForFriendKingdom)this.DataForFriendTown; } }
	public DragonLoadingDataForReplay DragonDataForReplay { get { return (DragonLoadingDataForReplay)this.DataForReplay; } }
	public LoadingDataForMyKingdom DataForTutorialsInMyKingdom { get; set; }

	protected override TownSceneNames MyTownSceneNames
	{
		get
		{
			return new TownSceneNames
			{
				scripts = this.myKingdomScriptSceneName,
				nonGameplayElements = this.nonGameplaySceneNames.GetTownSceneNameFromFamily(DragonGlobalParams.Instance.RiderFamily)
			};
		}
	}

	protected override TownSceneNames EnemyPVPTownSceneNames
	{
		get
		{
			return new TownSceneNames
			{
				scripts = this.pvpRaidScriptSceneName,
				nonGameplayElements = this.nonGameplaySceneNames.GetTownSceneNameFromFamily(this.DragonDataForRaid.EnemyUserData.RiderFamily)
			};
		}
	}

	protected override TownSceneNames FriendTownSceneNames
	{
		get
		{
			TownSceneNames names = new TownSceneNames();
			names.scripts = this.friendSceneName;
			DragonFamily family = this.DragonDataForFriendKingdom.FriendUserData.RiderFamily;
			names.nonGameplayElements = this.nonGameplaySceneNames.GetTownSceneNameFromFamily(family);
			return names;
		}
	}

	protected override TownSceneNames ReplaySceneNames
	{
		get
		{
			TownSceneNames names = new TownSceneNames();
			names.scripts = this.replaySceneName;
			DragonFamily family = this.DragonDataForReplay.AttackerData.RiderFamily;
			names.nonGameplayElements = this.nonGameplaySceneNames.GetTownSceneNameFromFamily(family);
			return names;
		}
	}
	
	private string TutorialBaseSceneName
	{
		get
		{
			return this.nonGameplaySceneNames.GetTownSceneNameFromFamily(DragonFamily.Air);
		}
	}
	
	public DragonFamily CurrentLevelDragonFamily
	{
		get
		{
			// Resolves the family back from the non-gameplay scene name of the pending load, so it
			// works only once PendingTownSceneNames holds a name that is in the table.
			return this.nonGameplaySceneNames.GetFamilyFromTownSceneName(this.PendingTownSceneNames.nonGameplayElements);
		}
	}
	
	protected override List<TroopInstancesDescription> DebugTroopsForRaid 
	{
		get
		{
			// Converts each serialized entry into a description, passing the subtype enum as its
			// integer value.
			return this.debugTroopsForRaid.ConvertAll<TroopInstancesDescription>(t => 
				new TroopInstancesDescription(t.amount, t.level, (int)t.subtype));
		}
	}

	public bool HasDebugDragonsForRaid
	{
		get
		{
			// Release builds report false even when the list has entries.
			return Debug.isDebugBuild && this.debugDragonsForRaid.Count > 0;
		}
	}

	protected override void Awake()
	{
		// Only the first loader becomes Instance, yet base.Awake still runs for every one.
		if (Instance == null)
		{
			Instance = this;
		}
		base.Awake();
	}

	protected override void SetDebugTroops() {
		base.SetDebugTroops();
		// After the base sets its debug troops, the serialized debug dragons are appended to the
		// raid data's dragon list.
		foreach (DragonAtEnemyKingdomLoadingData data in this.debugDragonsForRaid) {
			this.DragonDataForRaid.dragons.Add(data);
		}
	}

	public void LoadRaidTutorialScene(DragonLoadingDataForRaid dataForRaid)
	{
		TownSceneNames names = new TownSceneNames();
		names.scripts = this.raidTutorialSceneName;
		names.nonGameplayElements = this.TutorialBaseSceneName;
		this.LoadCustomEnemyTownScene(names, dataForRaid);
	}
	
	public void LoadSinglePlayerTutorialScene(DragonLoadingDataForRaid data)
	{
		TownSceneNames names = new TownSceneNames();
		names.scripts = this.singlePlayerTutorialSceneName;
		names.nonGameplayElements = this.TutorialBaseSceneName;
		this.LoadCustomEnemyTownScene(names, data);
	}
	
	public void LoadMyKingdomTutorialStartScene()
	{
		// Clears stored tutorial data so the start scene begins from a blank tutorial state; the
		// builder and finish scenes keep it.
		DragonHelpers.DeleteTutorialData();
		
		TownSceneNames names = new TownSceneNames();
		names.scripts = this.myKingdomTutorialStartSceneName;
		names.nonGameplayElements = this.TutorialBaseSceneName;
		this.LoadCustomMyTownScene(names, this.DataForTutorialsInMyKingdom);
	}

	public void LoadMyKingdomTutorialBuilderScene()
	{
		TownSceneNames names = new TownSceneNames();
		names.scripts = this.myKingdomTutorialBuilderSceneName;
		names.nonGameplayElements = this.TutorialBaseSceneName;
		this.LoadCustomMyTownScene(names, this.DataForTutorialsInMyKingdom);
	}
	
	public void LoadMyKingdomTutorialFinishScene()
	{
		TownSceneNames names = new TownSceneNames();
		names.scripts = this.myKingdomTutorialFinishSceneName;
		names.nonGameplayElements = this.TutorialBaseSceneName;
		this.LoadCustomMyTownScene(names, this.DataForTutorialsInMyKingdom);
	}
	
	protected override LoadingDataForMyTown CreateNewInstanceOfLoadingDataForMyTown()
	{
		return new LoadingDataForMyKingdom();
	}
	
	protected override LoadingDataForRaid CreateNewInstanceOfLoadingDataForRaid()
	{
		return new DragonLoadingDataForRaid();	
	}

	protected override void ApplyRenderSettingsForTown()
	{
		// Lighting follows the family of the scene being loaded, through CurrentLevelDragonFamily.
		ScenesRenderSettings.Instance.Apply(this.CurrentLevelDragonFamily);
	}

	protected override TownSceneNames GetSinglePlayerSceneNames(int level)
	{
		return new TownSceneNames
		{
			scripts = this.singlePlayerScenePrefix + level.ToString(),
			nonGameplayElements = this.GetSinglePlayerBaseSceneName(level)
		};
	}
	
	private string GetSinglePlayerBaseSceneName(int level)
	{
		// The list is indexed by the level itself: with five entries, levels 0 to 4 get their own
		// family, while level 5 logs a warning and falls back to the Fire scene.
		if (this.familiesForStoryModeLevels.Count > level)
		{
			return this.nonGameplaySceneNames.GetTownSceneNameFromFamily(this.familiesForStoryModeLevels[level]);
		}
		else
		{
			Debug.LogWarning("Missing data on familiesForStoryModeLevels, for level " + level, this);
			return this.nonGameplaySceneNames.GetTownSceneNameFromFamily(DragonFamily.Fire);
		}
	}

	public override void ReloadGame()
	{
		// Asset bundles are unloaded before any scene is chosen. A game that never reached its
		// first load scene restarts there; otherwise tutorial completion decides between the
		// session start scene and the tutorial start scene.
		Locator.AssetLoader.Unload();
		if (this.HasLoadedFirstLoadScene)
		{
			if (DragonSessionInformation.Instance.IsTutorialCompleted)
			{
				LoadStartSessionScene();
			}
			else 
			{
				LoadStartTutorialScene();
			}
		}
		else 
		{
			LoadFirstLoadScene();
		}
	}
	
	protected override bool CheckGameStatus()
	{
		// The flag is cleared before reloading, so each network change triggers at most one
		// reload; a false return tells the caller the game is being reloaded.
		if (this.showldReloadGame) 
		{
			this.showldReloadGame = false;
			this.ReloadGame();
			return false;
		}
		
		return true;
	}
	
	public override void OnGamingNetworkChange() 
	{
		this.showldReloadGame = true;
		// If no town is loaded yet, the flag stays set for a later CheckGameStatus call.
		if (this.isTownLoaded) 
		{
			this.CheckGameStatus();
		}
	}
}
