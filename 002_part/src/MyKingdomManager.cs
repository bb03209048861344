/*
 * Runs the player's own kingdom on top of the base manager and is reached through
 * TownManager.Instance. Awake creates the RalratiaAtMyKingdom and RateApp helpers and, on Android,
 * requests in-app product data. Once the town is loaded, Update ticks the transaction activity
 * checker and checks whether to show the tutorial's closing message. After the pre-load operations
 * finish, the manager copies moving obstacles and challenge data from the level loader into place,
 * and it keeps a gnome count that decides whether the gnome package button is shown. Before an
 * enemy town loads, it hands the raid dragons and troops to the level loader.
 */
using System;
using UnityEngine;

public class MyKingdomManager : MyKingdomManagerBase
{
    #region Static members
    /// <summary>
    /// Uses an as cast, so this is null whenever the current TownManager instance is not a
    /// MyKingdomManager.
    /// </summary>
    public static MyKingdomManager Instance
    {
        get
        {
            return TownManager.Instance as MyKingdomManager;
        }
    }
    #endregion

    #region Members
    [SerializeField]
    private MyKingdomEditionHelper townEditionHelper;
    [SerializeField]
    private SpecialPackageSettings specialPackagesSettings;
    /// <summary>
    /// Threshold for CanShowButtonGnomePackage: an unpurchased gnome package button shows only
    /// while NumberOfGnomes is at most this value.
    /// </summary>
    [SerializeField]
    private int initialGnomes = 2;

    private TransactionsActivityChecker activityChecker;
    private RalratiaAtMyKingdom ralratia;
    private RateApp rateApp;
    /// <summary>
    /// Set to false only after the tutorial closing message is shown, so each manager shows that
    /// message at most once.
    /// </summary>
    private bool wasTownJustLoaded = true;
    #endregion

    #region Public Members
    public SpecialPackageSettings SpecialPackagesSettings
    {
        get
        {
            return specialPackagesSettings;
        }
    }

    /// <summary>
    /// Counts the gnome chalets reported through OnBuildingCreated, and Awake sets it back to zero.
    /// </summary>
    public int NumberOfGnomes
    {
        get;
        private set;
    }

    public int InitialGnomes
    {
        get
        {
            return initialGnomes;
        }
    }

    public RateApp RateApp
    {
        get
        {
            return rateApp;
        }
        private set
        {
            rateApp = value;
        }
    }

    public bool WasTutorialJustFinished
    {
        get
        {
            // A missing key reads as 0, so only a stored value of 1 counts as true.
            int wasTutorialJustFinished = PlayerPrefs.GetInt(TutorialKeysCollections.Instance.KEY_WAS_TUTORIAL_JUST_FINISHED, 0);
            return wasTutorialJustFinished == 1 ? true : false;
        }
    }

    public override TownEditionHelper TownEditionHelper
    {
        get
        {
            return townEditionHelper;
        }
    }

    public System.Action TutorialFinalMessagePressedDelegate;
    #endregion

    #region Constructors
    public MyKingdomManager()
    {
    }
    #endregion

    #region Unity Events
    protected override void Awake()
    {
        NumberOfGnomes = 0;

        base.Awake();
        // OnTownElementsInstantiated and OnMainBuildingUpgraded use these helpers, so those
        // callbacks rely on Awake having run first.
        ralratia = new RalratiaAtMyKingdom();
        rateApp = new RateApp();

        if (Application.platform == RuntimePlatform.Android)
        {
            IAPManager.Instance.IAPPlatform.RequestAllProductData();
        }
    }

    protected override void Update()
    {
        base.Update();

        if (IsTownLoaded)
        {
            // The checker is created in BuildComponents, so it can still be null here, and until
            // then the update is skipped.
            if (activityChecker != null)
                activityChecker.Update();

            CheckOperationsPostTutorial();
        }
    }
    #endregion

    #region Private Members
    protected override void OnTownElementsInstantiated()
    {
        base.OnTownElementsInstantiated();

        ralratia.OnKingdomLoaded();
        rateApp.TryAskForRate();
    }

    private void CheckOperationsPostTutorial()
    {
        // Returns every frame without effect unless the message has not yet been shown and the
        // stored tutorial-finished flag is 1.
        if (wasTownJustLoaded == false || WasTutorialJustFinished == false)
            return;

        (Locator.UIForMyTown as DragonUIForMyKingdom).ShowFinalMessageOfTutorial();
        wasTownJustLoaded = false;
    }

    protected override void OnMainBuildingUpgraded(BasicBuildingInfo buildingInfo)
    {
        base.OnMainBuildingUpgraded(buildingInfo);

        // Asking is switched on only by the upgrade that reaches exactly the rating threshold
        // level. The selected town element is then cleared before the prompt is tried.
        if (buildingInfo.Level == RateApp.CASTLE_LEVEL_TO_START_ASKING_FOR_RATE)
        {
            rateApp.ShouldAskForRate = true;

            TownEditionHelper.ClearSelectedElement();
            rateApp.TryAskForRate();
        }
    }
    #endregion

    #region Protected Members
    protected override PreTownLoadOperations InstantiatePreLoadOperationsObject()
    {
        return new MyKingdomPreLoadOperations();
    }

    protected override void BuildComponents()
    {
        base.BuildComponents();
        activityChecker = DragonHelpers.CreateTransactionActivityChecker();
    }

    public override void ProcessInput(ref bool wasInputConsumed)
    {
        // While the gizmo placer is selecting a building, input goes only to it and the base input
        // handling is skipped.
        if (GizmosPlacer.Instance.IsSelectingBuilding)
            GizmosPlacer.Instance.TrySelectElement(out wasInputConsumed);
        else
            base.ProcessInput(ref wasInputConsumed);
    }

    protected override void SetAudioSource()
    {
        MainConfig.Instance.SetMusicAudioSource(audio);
    }
    
    protected override void OnPreloadOperationsDone()
    {
        // Obstacles and challenges are assigned before base.OnPreloadOperationsDone runs, so
        // whatever the base does next already finds them set.
        MovingObstacles = LevelLoader.Instance.DataForMyTown.movingObstacles;
        
        SetChallenges();

        base.OnPreloadOperationsDone();
    }
    
    private void SetChallenges()
    {
        (Locator.ChallengesData as ChallengesData).GameAchievements = DragonLevelLoader.Instance.DataForMyKingdom.GameAchievements;
        (Locator.ChallengesData as ChallengesData).UserAchievements = DragonLevelLoader.Instance.DataForMyKingdom.UserAchievements;
        (Locator.ChallengesData as ChallengesData).QuestManager = DragonLevelLoader.Instance.DataForMyKingdom.QuestManager;
        (Locator.ChallengesData as ChallengesData).DailyMissions = DragonLevelLoader.Instance.DataForMyKingdom.DailyMissionManager;
        // The achievements UI is fed only after all four challenge sources are assigned.
        new AchievementsBridge().FeedUI();
    }

    protected override void ShowSpecialPackages()
    {
        SpecialPackages availablePackages = new SpecialPackages(specialPackagesSettings);
        availablePackages.ShowAvailablePackages();
        
        base.ShowSpecialPackages();
        // The gnome button is re-checked after both the manager's own packages and the base
        // packages are shown.
        CheckGnomeButton();
    }
    
    private void CheckGnomeButton()
    {
        // Builds its own SpecialPackages from the settings and looks up the package named by the
        // HUD gnome button, and that lookup may return null.
        SpecialPackages availablePackages = new SpecialPackages(specialPackagesSettings);
        HudMyKingdom hud = (HudMyKingdom)Locator.UIForMyTown.Hud;
        UISpecialPackageGnomeButton gnomeButton = hud.GnomeButton;
        SpecialPackage package = availablePackages.GetPackage(gnomeButton.PackageName);
        
        if (CanShowButtonGnomePackage(package, gnomeButton.PackageName))
            gnomeButton.Show(package);
        else
            gnomeButton.Hide();
    }
    
    /// <summary>
    /// Example with initialGnomes 2: an active, unpurchased package shows with 0, 1 or 2 gnomes and
    /// hides at 3. A purchased package always shows, even when the lookup returned null.
    /// </summary>
    private bool CanShowButtonGnomePackage(SpecialPackage package, string packageName)
    {
        bool wasPackagePurchased = DragonSessionInformation.Instance.HasPurchasedPackage(packageName);
        
        if (wasPackagePurchased)
            return true;
        
        if (package != null && package.IsActive && NumberOfGnomes <= initialGnomes)
            return true;
        
        return false;
    }

	public override void OnBuildingCreated(BasicBuildingInfo info)
    {
	    // Each gnome chalet raises the count and re-checks the button before the base handler
	    // runs. With the default of 2, the third chalet hides an unpurchased package button.
	    if (info is GnomeChaletBasicInfo)
        {
	        NumberOfGnomes++;
            CheckGnomeButton();
	    }

		base.OnBuildingCreated(info);
	}

	/// <summary>
	/// The dragons selected for raids and the kingdom's troops go to the raid.
	/// </summary>
	public override void TryToLoadEnemyTown()
	{
		// The loader is filled with raid dragons and troops before the base load is started.
		DragonLevelLoader.Instance.DragonDataForRaid.dragons = DragonInstanceDescriptions.GetLoadingDatasForRaid(DragonDatasForTransactions);
		LevelLoader.Instance.DataForRaid.troops = TroopInstanceDescriptions;
		base.TryToLoadEnemyTown();
	}

	#endregion
}
