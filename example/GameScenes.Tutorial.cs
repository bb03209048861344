// The tutorial's scenes, as Unity would build them from their files: the start screen, then the
// tutorial kingdoms and raids that DragonLevelLoader loads, each with its tutorial manager and
// steps. Nothing here runs game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    public const string StartTutorial = "Start Tutorial";
    public const string TutorialKingdomStart = "Tutorial Kingdom Start";
    public const string TutorialRaid = "Tutorial Raid";
    public const string TutorialKingdomBuilder = "Tutorial Kingdom Builder";
    public const string TutorialSinglePlayer = "Tutorial Single Player";
    public const string TutorialKingdomFinish = "Tutorial Kingdom Finish";

    /// <summary>The level loader's inspector values: the names of the tutorial's scenes.</summary>
    private static void SetTutorialSceneNames(DragonLevelLoader loader)
    {
        Set(loader, "myKingdomTutorialStartSceneName", TutorialKingdomStart);
        Set(loader, "raidTutorialSceneName", TutorialRaid);
        Set(loader, "myKingdomTutorialBuilderSceneName", TutorialKingdomBuilder);
        Set(loader, "singlePlayerTutorialSceneName", TutorialSinglePlayer);
        Set(loader, "myKingdomTutorialFinishSceneName", TutorialKingdomFinish);
    }

    private static void RegisterTutorialScenes()
    {
        EngineHost.RegisterScene(StartTutorial, CreateStartTutorialScene);
        EngineHost.RegisterScene(TutorialKingdomStart, CreateTutorialKingdomStartScene);
        EngineHost.RegisterScene(TutorialRaid, CreateTutorialRaidScene);
        EngineHost.RegisterScene(TutorialKingdomBuilder, CreateTutorialKingdomBuilderScene);
        EngineHost.RegisterScene(TutorialSinglePlayer, CreateTutorialSinglePlayerScene);
        EngineHost.RegisterScene(TutorialKingdomFinish, CreateTutorialKingdomFinishScene);
    }

    private static void CreateStartTutorialScene()
    {
        CreateLoadingUI();
        Create<StartTutorialScreen>("StartTutorialScreen");
    }

    /// <summary>
    /// The first tutorial kingdom: the fairy's welcome, the player's name and rider, then the raid
    /// from the raid window.
    /// </summary>
    private static void CreateTutorialKingdomStartScene()
    {
        CreateTutorialKingdom();
        TutorialManagerBase manager = CreateTutorialManager<TutorialDrakecapultManager>("Tutorial Drakecapult",
            Step<WaitToTouchForWelcome>(TutorialSequences.Builder, "Welcome"),
            Step<TutorialStepWaitToTouch>(TutorialSequences.Customization, "NameMessage"),
            Step<TutorialStepSelectRider>(TutorialSequences.Customization, "SelectRider"),
            Step<TutorialStepButtonPress>(TutorialSequences.Raid, "GoToRaid"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
    }

    /// <summary>The tutorial's raid: the enemy kingdom placed in the scene.</summary>
    private static void CreateTutorialRaidScene()
    {
        CreateTutorialEnemyKingdom(typeof(TutorialPVPKingdomManager), typeof(HudTutorialTown), typeof(TransactionAtPVP));
        TutorialManagerBase manager = CreateTutorialManager<TutorialRaidManager>("Tutorial Raid",
            Step<TutorialStepButtonPress>(TutorialSequences.Raid, "RaidWon"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
    }

    /// <summary>The kingdom back from the raid: its managers in turn, the last one leading to the single player level.</summary>
    private static void CreateTutorialKingdomBuilderScene()
    {
        CreateTutorialKingdom();
        List<TutorialManagerBase> managers = new List<TutorialManagerBase>
        {
            CreateTutorialManager<TutorialMyKingdomManager>("Tutorial Stolen Egg",
                Step<TutorialStepButtonPress>(TutorialSequences.StolenEgg, "EggStolen")),
            CreateTutorialManager<TutorialGoToSinglePlayerManager>("Tutorial Go To Single Player",
                Step<TutorialStepButtonPress>(TutorialSequences.GoToSingleplayer, "GoToSinglePlayer"))
        };
        TutorialControllerOfManagers controller = Create<TutorialControllerOfManagers>("Tutorial Controller", c => Set(c, "managers", managers));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "controller", controller));
    }

    /// <summary>The tutorial's single player level: the fairy shows the troops, and the tutorial goes on to its last kingdom.</summary>
    private static void CreateTutorialSinglePlayerScene()
    {
        CreateTutorialEnemyKingdom(typeof(EnemyKingdomManager), typeof(HudSinglePlayerTutorialKingdom), typeof(TransactionAtSinglePlayer));
        TutorialManagerBase manager = CreateTutorialManager<TutorialSinglePlayerManager>("Tutorial Single Player",
            Step<TutorialStepButtonPress>(TutorialSequences.SinglePlayer, "SinglePlayerSelectTroop"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
    }

    /// <summary>The last tutorial kingdom: the fairy's last word, and the session starts.</summary>
    private static void CreateTutorialKingdomFinishScene()
    {
        CreateTutorialKingdom();
        TutorialManagerBase manager = CreateTutorialManager<TutorialFinishMyKingdomManager>("Tutorial Finish",
            Step<TutorialStepButtonPress>(TutorialSequences.Builder, "KingdomReady"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
    }

    // ---------- the parts of the tutorial's scenes ----------

    /// <summary>
    /// A tutorial kingdom: its manager with the building prefabs and the castle placed in the scene,
    /// the transactions' reporter, the tutorial's panel, data and notifications, the kingdom's
    /// interface with its windows (the raid window holds the raid against other players, the
    /// rider's window a button for each family) and the common messages.
    /// </summary>
    private static void CreateTutorialKingdom()
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        List<GameObject> buildings = new List<GameObject>();
        foreach (KeyValuePair<BuildingSubtype, (Type Behaviour, Type Info)> pair in Buildings)
        {
            buildings.Add(CreateBuildingPrefab(pair.Key, pair.Value.Behaviour, pair.Value.Info, prefabs));
        }
        Create<MyTownManagerSettings>("Town Settings");
        Create<DefaultTransactionManager>("Transaction Manager");
        Create<TutorialMyKingdomLocalNotifications>("Local Notifications");
        CreateTutorialPanel(prefabs);
        CreateCastleMarker();
        DragonUIForMyTutorialKingdom ui = (DragonUIForMyTutorialKingdom)CreateWired(typeof(DragonUIForMyTutorialKingdom), "UI Tutorial Kingdom", null, prefabs);
        LocatorForTutorialUI windows = Get<LocatorForTutorialUI>(ui, "serviceLocator");
        CreateWired(typeof(UIRaidPvP), "Raid PvP", Get<UIGoToRaidWindow>(windows, "GoToRaidWindow").transform, prefabs);
        UIMessageSelectRider riders = Get<UIMessageSelectRider>(windows, "MessageSelectRider");
        List<UIRiderButton> riderButtons = new List<UIRiderButton>();
        foreach (DragonFamily family in FamilyScenes.Keys)
        {
            UIRiderButton rider = (UIRiderButton)CreateWired(typeof(UIRiderButton), family + " Rider", riders.transform, prefabs);
            rider.family = family;
            riderButtons.Add(rider);
        }
        Set(riders, "riderButtons", riderButtons);
        Create<CommonMessages>("Common Messages");
        GameObject managerObject = new GameObject("MyTutorialKingdomManager");
        managerObject.SetActive(false);
        MyTutorialKingdomManager manager = managerObject.AddComponent<MyTutorialKingdomManager>();
        FillSerializedDefaults(manager, 0);
        Set(manager.OriginalBuidings, "buildings", buildings);
        Wire(manager, managerObject, prefabs, 0);
        managerObject.SetActive(true);
    }

    /// <summary>
    /// A tutorial raid: the enemy kingdom's manager with the castle's prefab, its settings and
    /// transactions, its HUD, the castle placed in the scene and the tutorial's panel and data.
    /// </summary>
    private static void CreateTutorialEnemyKingdom(Type managerType, Type hudType, Type transactionsType)
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        Create<EnemyTownManagerSettings>("Town Settings");
        Create<TransactionManagerAtPVP>("Transaction Manager");
        new GameObject("Raid Transactions").AddComponent(transactionsType);
        Create<DragonCommonLevelAssetManager>("Common Assets");
        CreateTutorialPanel(prefabs);
        CreateCastleMarker();
        CreateWired(hudType, "Hud", null, prefabs);
        GameObject managerObject = new GameObject("EnemyKingdomManager");
        managerObject.SetActive(false);
        Component manager = managerObject.AddComponent(managerType);
        FillSerializedDefaults(manager, 0);
        GameObject castle = CreateBuildingPrefab(BuildingSubtype.Castle, typeof(AttackableCastle), typeof(CastleBasicInfo), prefabs);
        Set(((TownManager)manager).OriginalBuidings, "buildings", new List<GameObject> { castle });
        Wire(manager, managerObject, prefabs, 0);
        managerObject.SetActive(true);
    }

    /// <summary>The camera, the tutorial's panel and the manager of the kingdom the player builds in it.</summary>
    private static void CreateTutorialPanel(Transform prefabs)
    {
        Camera camera = Create<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 40, -30);
        camera.transform.LookAt(Vector3.zero);
        CreateWired(typeof(UITutorial), "UI Tutorial", null, prefabs);
        Create<TutorialDataManager>("Tutorial Data");
    }

    /// <summary>The castle, placed in the scene by the level's edition, with the lumber and iron it holds.</summary>
    private static void CreateCastleMarker()
    {
        DragonResourceAmountList stored = new DragonResourceAmountList();
        foreach (ResourceType type in new[] { ResourceType.Lumber, ResourceType.Iron })
        {
            DragonResourceAmount amount = new DragonResourceAmount();
            Set(amount, "type", type);
            amount.amount = 500;
            stored.list.Add(amount);
        }
        ResourceBuildingLoadingData castle = new ResourceBuildingLoadingData();
        Set(castle, "subtype", BuildingSubtype.Castle);
        Set(castle, "level", 1);
        Set(castle, "containedResources", stored);
        ResourceLevelEditionBuilding marker = Create<ResourceLevelEditionBuilding>("Castle", m => Set(m, "buildingData", castle));
        marker.transform.position = new Vector3(30, 0, 30);
    }

    /// <summary>A tutorial manager with its steps (children of its object), switched off until the tutorial starts it.</summary>
    private static TutorialManagerBase CreateTutorialManager<T>(string name, params TutorialStep[] steps) where T : TutorialManagerBase
    {
        T manager = Create<T>(name, m => Set(m, "steps", new List<TutorialStep>(steps)));
        foreach (TutorialStep step in steps)
        {
            step.transform.parent = manager.transform;
        }
        return manager;
    }

    /// <summary>A step of a sequence, named as its panel's descriptor.</summary>
    private static TutorialStep Step<T>(TutorialSequences sequence, string stepName) where T : TutorialStep
    {
        return Create<T>(stepName, step =>
        {
            Set(step, "stepName", stepName);
            Set(step, "sequence", sequence);
        });
    }
}
