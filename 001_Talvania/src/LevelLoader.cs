using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the game between its scenes and keeps what each town is loaded from. A town is reached
/// through the loading screen: the town's scene names are kept as pending, the loading screen is
/// loaded, and it asks for the town's two scenes. The loader lives through every scene load.
/// </summary>
public abstract class LevelLoader : MonoBehaviour
{
	[SerializeField]
	private string firstLoadSceneName = "First Load";
	[SerializeField]
	private string startSessionSceneName = "Start Session";
	[SerializeField]
	private string startTutorialSceneName = "Start Tutorial";
	[SerializeField]
	private string loadingScreenSceneName = "Loading Screen";

	protected bool isTownLoaded;
	protected bool showldReloadGame;

	public static LevelLoader Instance { get; private set; }

	public LoadingDataForMyTown DataForMyTown { get; private set; }
	public LoadingDataForRaid DataForRaid { get; private set; }
	public LoadingDataForFriendTown DataForFriendTown { get; private set; }
	public LoadingDataForReplay DataForReplay { get; private set; }

	/// <summary>
	/// Set by the start scene, and cleared by the first screen that counts its progress.
	/// </summary>
	public bool ComesFromStartScene { get; set; }

	public bool HasLoadedFirstLoadScene { get; set; }

	/// <summary>
	/// True from each scene load until the loading tooltip has taken notice of it.
	/// </summary>
	public bool HasChangedScene { get; private set; }

	public bool HasDebugTroopsForRaid
	{
		get { return Debug.isDebugBuild && this.DebugTroopsForRaid.Count > 0; }
	}

	/// <summary>
	/// The scenes of the town that the loading screen will load.
	/// </summary>
	protected TownSceneNames PendingTownSceneNames { get; private set; }

	protected abstract TownSceneNames MyTownSceneNames { get; }
	protected abstract TownSceneNames EnemyPVPTownSceneNames { get; }
	protected abstract TownSceneNames FriendTownSceneNames { get; }
	protected abstract TownSceneNames ReplaySceneNames { get; }

	/// <summary>
	/// Troops that a debug build takes into every raid instead of the player's.
	/// </summary>
	protected abstract List<TroopInstancesDescription> DebugTroopsForRaid { get; }

	/// <summary>
	/// The first loader keeps the slot, creates the loading data and lives through scene loads.
	/// Any later one is destroyed.
	/// </summary>
	protected virtual void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
			this.DataForMyTown = this.CreateNewInstanceOfLoadingDataForMyTown();
			this.DataForRaid = this.CreateNewInstanceOfLoadingDataForRaid();
			this.DataForFriendTown = new LoadingDataForFriendTown();
			this.DataForReplay = new LoadingDataForReplay();
			if (this.HasDebugTroopsForRaid)
			{
				this.SetDebugTroops();
			}
		}
		else if (Instance != this)
		{
			Destroy(this.gameObject);
		}
	}

	protected abstract LoadingDataForMyTown CreateNewInstanceOfLoadingDataForMyTown();

	protected abstract LoadingDataForRaid CreateNewInstanceOfLoadingDataForRaid();

	/// <summary>
	/// Sets the light and fog of the town that was just loaded.
	/// </summary>
	protected abstract void ApplyRenderSettingsForTown();

	protected abstract TownSceneNames GetSinglePlayerSceneNames(int level);

	public abstract void ReloadGame();

	/// <summary>
	/// Puts the debug troops in the raid data.
	/// </summary>
	protected virtual void SetDebugTroops()
	{
		foreach (TroopInstancesDescription troop in this.DebugTroopsForRaid)
		{
			this.DataForRaid.troops.SetAmount(troop.amount, troop.subtype);
			this.DataForRaid.troops.SetLevel(troop.subtype, troop.level);
		}
	}

	/// <summary>
	/// Asked before a town is loaded. False stops the load, because the game is being reloaded
	/// instead.
	/// </summary>
	protected virtual bool CheckGameStatus()
	{
		return true;
	}

	/// <summary>
	/// Called when the player signs in or out of the gaming network.
	/// </summary>
	public virtual void OnGamingNetworkChange()
	{
	}

	public void OnChangeSceneTooltipProcessed()
	{
		this.HasChangedScene = false;
	}

	public void LoadFirstLoadScene()
	{
		this.LoadScene(this.firstLoadSceneName);
	}

	public void LoadStartSessionScene()
	{
		this.LoadScene(this.startSessionSceneName);
	}

	public void LoadStartTutorialScene()
	{
		this.LoadScene(this.startTutorialSceneName);
	}

	public void LoadMyTownAfterStartSession(LoadingDataForMyTown dataForMyTown)
	{
		this.DataForMyTown = dataForMyTown;
		this.LoadTownThroughLoadingScreen(this.MyTownSceneNames);
	}

	public void LoadEnemyTownAfterGettingInfo(EnemyUserDataManager enemyUserData, TownLoadingData enemyTownData, ResourceContainerForRaid myTownResources, IChestForUI chest)
	{
		this.DataForRaid.enemyUserData = enemyUserData;
		this.DataForRaid.townLoadingData = enemyTownData;
		this.DataForRaid.myTownResources = myTownResources;
		this.DataForRaid.chest = chest;
		this.LoadTownThroughLoadingScreen(this.EnemyPVPTownSceneNames);
	}

	public void LoadFriendTownAfterGettingInfo(LoadingDataForFriendTown dataForFriendTown)
	{
		this.DataForFriendTown = dataForFriendTown;
		this.LoadTownThroughLoadingScreen(this.FriendTownSceneNames);
	}

	public void LoadReplaySceneAfterGettingInfo(LoadingDataForReplay dataForReplay)
	{
		this.DataForReplay = dataForReplay;
		this.LoadTownThroughLoadingScreen(this.ReplaySceneNames);
	}

	/// <summary>
	/// Loads a level of the single player (story) mode, raided with the troops and dragons given.
	/// </summary>
	public void LoadSinglePlayerScene(int level, LoadingDataForRaid dataForRaid)
	{
		this.LoadCustomEnemyTownScene(this.GetSinglePlayerSceneNames(level), dataForRaid);
	}

	protected void LoadCustomMyTownScene(TownSceneNames names, LoadingDataForMyTown dataForMyTown)
	{
		this.DataForMyTown = dataForMyTown;
		this.LoadTownThroughLoadingScreen(names);
	}

	protected void LoadCustomEnemyTownScene(TownSceneNames names, LoadingDataForRaid dataForRaid)
	{
		this.DataForRaid = dataForRaid;
		this.LoadTownThroughLoadingScreen(names);
	}

	/// <summary>
	/// Called by the loading screen: loads the pending town's scenery, then its scripts on top,
	/// unless the game has to reload instead.
	/// </summary>
	public void LoadTownDuringLoadingScreen()
	{
		if (!this.CheckGameStatus())
		{
			return;
		}

		this.LoadScene(this.PendingTownSceneNames.nonGameplayElements);
		Application.LoadLevelAdditive(this.PendingTownSceneNames.scripts);
		this.ApplyRenderSettingsForTown();
		this.isTownLoaded = true;
	}

	private void LoadTownThroughLoadingScreen(TownSceneNames names)
	{
		this.PendingTownSceneNames = names;
		this.LoadScene(this.loadingScreenSceneName);
	}

	private void LoadScene(string sceneName)
	{
		this.isTownLoaded = false;
		this.HasChangedScene = true;
		Application.LoadLevel(sceneName);
	}
}
