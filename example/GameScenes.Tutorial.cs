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
        Create<TutorialDataManager>("Tutorial Data");
    }

    /// <summary>
    /// The first tutorial kingdom: the fairy's welcome, the player's name and rider, then the raid
    /// window, opened from the HUD.
    /// </summary>
    private static void CreateTutorialKingdomStartScene()
    {
        CreateTutorialKingdom();
        TutorialManagerBase manager = CreateTutorialManager<TutorialDrakecapultManager>("Tutorial Drakecapult",
            Step<WaitToTouchForWelcome>(TutorialSequences.Builder, "Welcome"),
            Step<TutorialStepWaitToTouch>(TutorialSequences.Customization, "NameMessage"),
            Step<TutorialStepSelectRider>(TutorialSequences.Customization, "SelectRider"),
            Step<TutorialStepOpenRideWindow>(TutorialSequences.Raid, "GoToRaid"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
    }

    /// <summary>
    /// The tutorial's raid, on the kingdom placed in the scene: its settings, then the player
    /// deploys the dragon, rides it, is steered to the iron depot, casts the spell and sees the
    /// target go, and the fairy's button leads back to the kingdom.
    /// </summary>
    private static void CreateTutorialRaidScene()
    {
        Transform prefabs = CreateRaidCommon<TutorialEnemyKingdomCameraBehavioursController>();
        Create<TransactionManagerAtPVP>("Transaction Manager");
        Create<TransactionAtPVP>("TransactionAtEnemyKingdom");
        CreateWired(typeof(HudTutorialTown), "Hud Tutorial Town", null, prefabs);
        CreateTutorialPanel(prefabs);
        PlaceLevelBuilding(BuildingSubtype.Castle, 3, 3, 500);
        PlaceLevelBuilding(BuildingSubtype.IronDepot, 10, 16, 0);
        TutorialManagerBase manager = CreateTutorialManager<TutorialRaidManager>("Tutorial Raid",
            Step<EnemyKingdomSettingTutorialStep>(TutorialSequences.Raid, "RaidSettings", step => Set(step, "tutorialDragonData", TutorialDrake("tutorial-drake"))),
            Step<TutorialStepTapToMap>(TutorialSequences.Raid, "DeployDragon"),
            Step<TutorialStepRideDragon2>(TutorialSequences.Raid, "RideDragon"),
            Step<TutorialStepDragonMove2>(TutorialSequences.Raid, "DragonMove"),
            Step<TutorialStepDragonSpecialAttack1>(TutorialSequences.Raid, "FlameStrike"),
            Step<TutorialStepTargetDestroy>(TutorialSequences.Raid, "TargetDestroy"),
            Step<TutorialStepButtonPress>(TutorialSequences.Raid, "RaidWon"));
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
        CreateRaidManager(typeof(TutorialPVPKingdomManager), "TutorialPVPKingdomManager", prefabs, null);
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

    /// <summary>
    /// The tutorial's single player level: its settings (a second dragon and the tutorial's troops),
    /// then the player picks the troops, places them, places the dragon and presses on, and the
    /// return button (the last step, where a raid already over skips to) leads to the last kingdom.
    /// </summary>
    private static void CreateTutorialSinglePlayerScene()
    {
        Transform prefabs = CreateRaidCommon<TutorialEnemyKingdomCameraBehavioursController>();
        Create<TransactionManagerAtPVP>("Transaction Manager");
        Create<TransactionAtSinglePlayer>("TransactionAtEnemyKingdom");
        Component hud = CreateWired(typeof(HudSinglePlayerTutorialKingdom), "Hud Single Player Tutorial Kingdom", null, prefabs);
        AddHudInfoParts(hud, "HudTutorialTownInfoPrefab", prefabs, typeof(UIHUDTutorialSinglePlayerSceneName));
        CreateTutorialPanel(prefabs);
        PlaceLevelBuilding(BuildingSubtype.Castle, 15, 15, 300);
        PlaceLevelBuilding(BuildingSubtype.GnomeChalet, 15, 19, 0);
        TroopInstanceDescriptions troops = new TroopInstanceDescriptions();
        troops.Troops.Add(new TroopInstancesDescription(3, 1, (int)TroopSubtype.Pikeman));
        TutorialManagerBase manager = CreateTutorialManager<TutorialSinglePlayerManager>("Tutorial Single Player",
            Step<TutorialStepSinglePlayerSettings>(TutorialSequences.SinglePlayer, "SinglePlayerSettings", step =>
            {
                Set(step, "tutorialDragonData", TutorialDrake("tutorial-drake"));
                Set(step, "tutorialDragonData2", TutorialDrake("tutorial-drake-2"));
                Set(step, "tutorialTroopsData", troops);
            }),
            Step<TutorialStepButtonPress>(TutorialSequences.SinglePlayer, "SinglePlayerSelectTroop"),
            Step<TutorialStepSinglePlayerSpawnTroops>(TutorialSequences.SinglePlayer, "SinglePlayerSpawnTroops"),
            Step<TutorialStepSinglePlayerSpawnDragon>(TutorialSequences.SinglePlayer, "SinglePlayerSpawnDragon", step => Set(step, "subtype", DragonSubtype.Drake)),
            Step<TutorialStepSinglePlayerPressButtonDragon>(TutorialSequences.SinglePlayer, "SinglePlayerPressButtonDragon"),
            Step<TutorialStepSinglePlayerRetunButtonPress>(TutorialSequences.SinglePlayer, "SinglePlayerReturn"));
        Set(manager, "validateIfRaidFinish", true);
        Create<TutorialStarter>("Tutorial Starter", starter => Set(starter, "tutorial", manager));
        CreateRaidManager(typeof(EnemyKingdomManager), "EnemyKingdomManager", prefabs, null);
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
    /// the camera, the transactions' reporter, the tutorial's panel, data and notifications, the
    /// kingdom's interface with its windows (the raid window's content is My Kingdom's, the rider's
    /// window has a button for each family) and the common messages.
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
        Camera camera = Create<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 40, -30);
        camera.transform.LookAt(Vector3.zero);
        CreateWired(typeof(TutorialMyKingdomCameraBehavioursController), "Camera Behaviours", null, prefabs);
        Create<MyTownManagerSettings>("Town Settings");
        Create<DefaultTransactionManager>("Transaction Manager");
        Create<TutorialMyKingdomLocalNotifications>("Local Notifications");
        CreateTutorialPanel(prefabs);
        PlaceLevelBuilding(BuildingSubtype.Castle, 10, 10, 500);
        DragonUIForMyTutorialKingdom ui = (DragonUIForMyTutorialKingdom)CreateWired(typeof(DragonUIForMyTutorialKingdom), "UI Tutorial Kingdom", null, prefabs);
        AddRaidWindowContent();
        UIMessageSelectRider riders = Get<UIMessageSelectRider>(Get<LocatorForTutorialUI>(ui, "serviceLocator"), "MessageSelectRider");
        List<UIRiderButton> riderButtons = new List<UIRiderButton>();
        foreach (DragonFamily family in FamilyScenes.Keys)
        {
            UIRiderButton rider = (UIRiderButton)CreateWired(typeof(UIRiderButton), family + " Rider", riders.transform, prefabs);
            rider.family = family;
            riderButtons.Add(rider);
        }
        Set(riders, "riderButtons", riderButtons);
        Create<CommonMessages>("Common Messages", SetCommonPopUpKeys);
        TownManager manager = CreateTownManager(typeof(MyTutorialKingdomManager), "MyTutorialKingdomManager", buildings);
        Wire(manager, manager.gameObject, prefabs, 0);
        manager.gameObject.SetActive(true);
    }

    /// <summary>The tutorial's panel and the data manager of the kingdom the player builds in the tutorial.</summary>
    private static void CreateTutorialPanel(Transform prefabs)
    {
        CreateWired(typeof(UITutorial), "UI Tutorial", null, prefabs);
        Create<TutorialDataManager>("Tutorial Data");
    }

    /// <summary>The dragon a tutorial raid gives the player: a level 1 drake of the common type.</summary>
    private static DragonAtEnemyKingdomLoadingData TutorialDrake(string id)
    {
        return new DragonAtEnemyKingdomLoadingData
        {
            subtype = DragonSubtype.Drake,
            level = 1,
            Id = id,
            maxHitPoints = 1000,
            family = DragonFamily.Fire,
            baseType = DragonType.Common,
            currentType = DragonType.Common
        };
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

    /// <summary>A step of a sequence, named as its panel's descriptor, with what else its inspector sets.</summary>
    private static TutorialStep Step<T>(TutorialSequences sequence, string stepName, Action<T> serialize = null) where T : TutorialStep
    {
        return Create<T>(stepName, step =>
        {
            Set(step, "stepName", stepName);
            Set(step, "sequence", sequence);
            serialize?.Invoke(step);
        });
    }
}
