using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Job 4: the tutorial. Its game data comes from the server, the saved progress picks the scene,
// and the scene's managers run their steps in order.
public class TutorialTests
{
    private const string BuilderScene = "Tuto Builder";
    private const string SinglePlayerScene = "Tuto SinglePlayer";

    [Fact]
    public void TutorialDataFromServerResumesTheSavedSceneAndRunsItsStepsInOrder()
    {
        using var host = new GameHost();
        new TutorialDataProgress().SaveProgressAtMyKingdomBuilderScene();
        List<TutorialStep> steps = null;
        EngineHost.RegisterScene("Loading Screen", () => Make<LoadingScreen>("LoadingScreen"));
        EngineHost.RegisterScene("Air Base", () => { });
        EngineHost.RegisterScene(BuilderScene, () => steps = MakeBuilderScene());
        bool singlePlayerLoaded = false;
        EngineHost.RegisterScene(SinglePlayerScene, () => singlePlayerLoaded = true);
        MakeLoader();
        MakeStartTutorialScene();

        host.RunUntil(() => steps != null && steps[0].gameObject.activeSelf);
        int serverTroops = host.Server.State.GameData["troopsData"]["troops"].AsArray().Count;
        Assert.Equal(serverTroops, DragonLevelLoader.Instance.DataForTutorialsInMyKingdom.troopDatasForTransactions.TroopDatas.Count);

        Locator.Instance.Tutorial.OnButtonPress();
        Assert.False(steps[0].gameObject.activeSelf);
        Assert.True(steps[1].gameObject.activeSelf);
        Locator.Instance.Tutorial.OnButtonPress();
        Assert.True(steps[2].gameObject.activeSelf);
        Assert.True(PlayerPrefs.HasKey(TutorialKeysCollections.Instance.KEY_PLAYER_PREFS_AT_KINGDOM));
        Locator.Instance.Tutorial.OnButtonPress();
        host.RunUntil(() => singlePlayerLoaded);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(null, "Tuto Start")]
    [InlineData(nameof(TutorialDataProgress.SaveProgressAtRaidScene), "Tuto Raid")]
    [InlineData(nameof(TutorialDataProgress.SaveProgressAtMyKingdomFinishScene), "Tuto Finish")]
    public void SavedProgressPicksTheSceneTheTutorialGoesOnFrom(string save, string scene)
    {
        using var host = new GameHost();
        var loaded = new List<string>();
        foreach (string name in new[] { "Tuto Start", "Tuto Raid", "Tuto Finish" })
        {
            EngineHost.RegisterScene(name, () => loaded.Add(name));
        }
        EngineHost.RegisterScene("Loading Screen", () => Make<LoadingScreen>("LoadingScreen"));
        EngineHost.RegisterScene("Air Base", () => { });
        MakeLoader().DataForTutorialsInMyKingdom = new LoadingDataForMyKingdom();
        var progress = new TutorialDataProgress();
        if (save != null)
        {
            typeof(TutorialDataProgress).GetMethod(save).Invoke(progress, null);
        }

        progress.LoadScene(new DragonDataCollectionContainer());

        host.RunUntil(() => loaded.Count > 0, 10);
        Assert.Equal(new[] { scene }, loaded);
    }

    [Fact]
    public void TutorialWithNoProgressStartsOverWithoutTheSavedKingdom()
    {
        using var host = new GameHost();
        TutorialKeysCollections keys = TutorialKeysCollections.Instance;
        PlayerPrefs.SetInt(keys.KEY_INDEX_MANAGER_TUTORIAL, 2);
        PlayerPrefs.SetString(keys.KEY_TROOPS_AT_KINGDOM_PREFS, "[]");
        MakeLoader().DataForTutorialsInMyKingdom = new LoadingDataForMyKingdom();

        new TutorialDataProgress().LoadScene(new DragonDataCollectionContainer());

        Assert.False(PlayerPrefs.HasKey(keys.KEY_INDEX_MANAGER_TUTORIAL));
        Assert.False(PlayerPrefs.HasKey(keys.KEY_TROOPS_AT_KINGDOM_PREFS));
    }

    /// <summary>
    /// A manager's end saves the kingdom; a later kingdom scene reads it back, and the raid scene
    /// is raided with its troops.
    /// </summary>
    [Fact]
    public void KingdomSavedByTheTutorialIsReadBackByItsLaterScenes()
    {
        using var host = new GameHost();
        DragonLevelLoader loader = MakeLoader();
        LoadingDataForMyKingdom kingdom = new LoadingDataForMyKingdom();
        kingdom.myTownResources.SetAmount((int)ResourceType.Iron, 300);
        kingdom.troops.SetAmount(6, (int)TroopSubtype.Pikeman);
        kingdom.troops.SetLevel((int)TroopSubtype.Pikeman, 2);
        loader.DataForTutorialsInMyKingdom = kingdom;
        Make<TutorialDataManager>("TutorialData");
        Locator.TutorialDataManager.SaveData();

        loader.DataForTutorialsInMyKingdom = new LoadingDataForMyKingdom();
        Locator.TutorialDataManager.LoadData();
        Assert.Equal(300, loader.DataForTutorialsInMyKingdom.myTownResources.GetAmount((int)ResourceType.Iron));
        Assert.Equal(2, loader.DataForTutorialsInMyKingdom.troops.GetLevel((int)TroopSubtype.Pikeman));

        var progress = new TutorialDataProgress();
        progress.SaveProgressAtRaidScene();
        progress.LoadScene(new DragonDataCollectionContainer());
        TroopInstancesDescription troop = Assert.Single(loader.DragonDataForRaid.troops.Troops);
        Assert.Equal((6, 2, (int)TroopSubtype.Pikeman), (troop.amount, troop.level, troop.subtype));
    }

    /// <summary>
    /// A step that needs two taps ends on the second; the builder scene left after its first
    /// manager starts again at the second.
    /// </summary>
    [Fact]
    public void BuilderSceneLeftHalfwayResumesAtTheNextManager()
    {
        using var host = new GameHost();
        MakeLoader().DataForTutorialsInMyKingdom = new LoadingDataForMyKingdom();
        Make<UITutorial>("UITutorial", ui => Set(ui, "container", new GameObject("Container")));
        Make<TutorialDataManager>("TutorialData");
        var managers = new List<TutorialManagerBase>();
        for (int i = 0; i < 2; i++)
        {
            managers.Add(Make<TutorialMyKingdomManager>("Manager" + i, manager =>
                Set(manager, "steps", new List<TutorialStep> { Make<TutorialStepMultipleTapInFakeButton>("Step" + i, step => Set(step, "tapsToNextStep", 2)) })));
        }
        TutorialControllerOfManagers controller = Make<TutorialControllerOfManagers>("Controller", c => Set(c, "managers", managers));
        controller.Initialize();

        Locator.Instance.Tutorial.OnButtonPress();
        Assert.True(managers[0].gameObject.activeSelf);
        Locator.Instance.Tutorial.OnButtonPress();
        Assert.True(managers[1].gameObject.activeSelf);

        EngineHost.Reset();
        MakeLoader().DataForTutorialsInMyKingdom = new LoadingDataForMyKingdom();
        Make<UITutorial>("UITutorial", ui => Set(ui, "container", new GameObject("Container")));
        managers = new List<TutorialManagerBase> { Make<TutorialMyKingdomManager>("Manager0"), Make<TutorialMyKingdomManager>("Manager1") };
        Set(managers[1], "steps", new List<TutorialStep> { Make<TutorialStepMultipleTapInFakeButton>("Step1") });
        Make<TutorialControllerOfManagers>("Controller", c => Set(c, "managers", managers)).Initialize();
        Assert.False(managers[0].gameObject.activeSelf);
        Assert.True(managers[1].gameObject.activeSelf);
    }

    #region Scenes
    /// <summary>
    /// The objects that live through the scenes: the session and the level loader.
    /// </summary>
    private static DragonLevelLoader MakeLoader()
    {
        Make<DragonSessionInformation>("Session");
        return Make<DragonLevelLoader>("LevelLoader", loader =>
        {
            var names = new NonGameplaySceneNames();
            Set(names, "names", new List<NonGameplaySceneNamePerFamily> { new NonGameplaySceneNamePerFamily { family = DragonFamily.Air, name = "Air Base" } });
            Set(loader, "nonGameplaySceneNames", names);
            Set(loader, "debugTroopsForRaid", new List<DebugTroopDefinition>());
            Set(loader, "debugDragonsForRaid", new List<DragonAtEnemyKingdomLoadingData>());
            Set(loader, "myKingdomTutorialStartSceneName", "Tuto Start");
            Set(loader, "raidTutorialSceneName", "Tuto Raid");
            Set(loader, "myKingdomTutorialBuilderSceneName", BuilderScene);
            Set(loader, "singlePlayerTutorialSceneName", SinglePlayerScene);
            Set(loader, "myKingdomTutorialFinishSceneName", "Tuto Finish");
        });
    }

    private static void MakeStartTutorialScene()
    {
        Make<MainConfig>("MainConfig", config =>
        {
            // The default data of a building the server sends none for (the dragon den).
            var defaultContainer = new ResourceContainerDataContainer();
            Set(defaultContainer, "storedResourceTypes", new List<ResourceType>());
            Set(defaultContainer, "stats", new List<ResourceBuildingLevelData> { new ResourceBuildingLevelData() });
            Set(config, "defaultBuildingData", new DefaultBuildingData { resourceContainerBuilding = defaultContainer });
        });
        Make<DragonGlobalParams>("GlobalParams");
        Make<ProgressLoaderGame>("Progress");
        Make<LoadingScreenTooltipManager>("TooltipManager");
        Make<LoadingScreenTooltip>("Tooltip", tooltip =>
        {
            Set(tooltip, "tooltip", new GameObject("Label").AddComponent<UILabel>());
            Set(tooltip, "tooltipsKeys", new[] { "TOOLTIP_0" });
        });
        Make<StartTutorialScreen>("StartTutorialScreen");
    }

    /// <summary>
    /// The builder scene: its tutorial kingdom, the tutorial's panel and data manager, and a
    /// controller running a kingdom manager of two button steps, then the manager that leads to the
    /// single player scene.
    /// </summary>
    private static List<TutorialStep> MakeBuilderScene()
    {
        Make<DragonLevelAttributes>("LevelAttributes");
        Make<UITutorial>("UITutorial", ui => Set(ui, "container", new GameObject("Container")));
        Make<TutorialDataManager>("TutorialData");
        Make<MyTutorialKingdomManager>("Kingdom", kingdom => Set(kingdom, "townEditionHelper", new MyKingdomEditionHelper()));
        var steps = new List<TutorialStep>();
        TutorialMyKingdomManager first = Make<TutorialMyKingdomManager>("Manager1", manager =>
        {
            steps.Add(Make<TutorialStepButtonPress>("Step1"));
            steps.Add(Make<TutorialStepButtonPress>("Step2"));
            Set(manager, "steps", new List<TutorialStep>(steps));
        });
        TutorialGoToSinglePlayerManager last = Make<TutorialGoToSinglePlayerManager>("Manager2", manager =>
        {
            steps.Add(Make<TutorialStepButtonPress>("Step3"));
            Set(manager, "steps", new List<TutorialStep> { steps[2] });
        });
        TutorialControllerOfManagers controller = Make<TutorialControllerOfManagers>("Controller", c =>
            Set(c, "managers", new List<TutorialManagerBase> { first, last }));
        Make<TutorialStarter>("Starter", starter => Set(starter, "controller", controller));
        return steps;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// A scene object: its serialized fields are set before it wakes, as the inspector would.
    /// </summary>
    private static T Make<T>(string name, Action<T> setup = null) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        setup?.Invoke(component);
        gameObject.SetActive(true);
        return component;
    }

    private static void Set(object target, string field, object value)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null)
            {
                info.SetValue(target, value);
                return;
            }
        }
        throw new ArgumentException("No field " + field + " on " + target.GetType());
    }
    #endregion
}
