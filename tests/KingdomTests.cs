using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Building, upgrading and moving, resources, obstacles, troops and level
// edition in the player's own kingdom, reported to the server stand-in.
public class KingdomTests
{
    // An iron mine bought in the shop (ShopFlowTests follows the purchase) waits out its
    // construction with a builder, then stands at level 1 and frees it.
    [Fact]
    public void BoughtBuildingIsPlacedAndBuilt()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);

        ShopFlowTests.BuyFromShop(BuildingSubtype.IronMine);
        BasicUnderConstructionBuildingInfo site = Assert.Single(kingdom.BuildingsUnderConstruction);
        Assert.Equal(1, kingdom.BuildersManager.NumberOfBusyBuilders);

        Assert.True(EngineHost.RunUntil(() => kingdom.Buildings.Any(b => b.ElementID == site.ElementID), 40, 1f));
        Assert.Equal(1, Kingdom.Element<PlaceableBuildingBase>(kingdom, site.ElementID).BasicBuildingInfo.Level);
        Assert.Empty(kingdom.BuildingsUnderConstruction);
        Assert.Equal(0, kingdom.BuildersManager.NumberOfBusyBuilders);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The wall is upgraded from its contextual bar (paid, built in its time) and the
    // drakecapult, selected, is dragged to free tiles; the server keeps both, and the lumber
    // bought for the castle's upgrade.
    [Fact]
    public void BuildingIsUpgradedAndMoved()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        PlaceableBuildingBase wall = Kingdom.Element<PlaceableBuildingBase>(kingdom, "aldric-wall1");

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-wall1", UIWrapper.Instance.GetUpgradeButtonType());
        Assert.Contains("Iron 3700", GameScenes.HudResources());
        Assert.True(EngineHost.RunUntil(() => wall.BasicBuildingInfo.Level == 2, 250, 1f));

        PlaceableElement catapult = Kingdom.Element<PlaceableElement>(kingdom, "aldric-drakecapult1");
        MyKingdomFlowTests.Tap(catapult);
        MyKingdomFlowTests.Drag(catapult, SceneElementUtils.GetElementCenterPosition(new Tile(5, 6), catapult.Size));
        // The castle's upgrade lacks 300 lumber, bought for 2 amber at the pop-up.
        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-castle", UIWrapper.Instance.GetUpgradeButtonType());
        GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "resourceButton").Press();
        Kingdom.Report(host);
        Assert.Equal(298, (int)Kingdom.User(host)["resources"]["Amber"]);

        List<JsonNode> elements = Kingdom.ServerKingdomElements(host);
        Assert.Equal(2, (int)elements.Single(e => (string)e["id"] == "aldric-wall1")["level"]);
        JsonNode tile = elements.Single(e => (string)e["id"] == "aldric-drakecapult1")["lowestTile"];
        Assert.Equal((5, 6), ((int)tile["row"], (int)tile["column"]));
        Assert.Empty(EngineHost.Exceptions);
    }

    // The lumber mill is boosted and its production collected from its contextual bar, and
    // iron is bought with amber in the shop's resources section, once the pop-up is accepted; the
    // server adds what was collected and bought. (The shield: ShopFlowTests. Nothing in the game's
    // interface claims hard currency.)
    [Fact]
    public void ResourcesAreCollectedAndBought()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        DragonPlaceableResourceProducer mill = Kingdom.Element<DragonPlaceableResourceProducer>(kingdom, "aldric-lumberMill1");

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-lumberMill1", UIWrapper.Instance.GetBoostButtonType());
        Assert.True(mill.IsBoosting);
        EngineHost.RunUntil(() => false, 90, 1f);
        // The bar shows the collect button as the mill is selected again.
        MyKingdomFlowTests.Tap(kingdom.MainBuilding);
        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-lumberMill1", UIWrapper.Instance.GetCollectButtonType());
        int collected = kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber) - 4200;
        Assert.Equal(20, collected);

        ShopFlowTests.OpenShop();
        ShopFlowTests.Press(ShopFlowTests.Items<DragonShopSectionResources>().First(i => GameScenes.Get<UILabel>(i, "nameLabel").Text.Contains("Iron")));
        GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "resourceButton").Press();
        Kingdom.Report(host);

        JsonObject resources = (JsonObject)Kingdom.User(host)["resources"];
        Assert.Equal((4200 + collected, 3900 + 1400, 300 - 6), ((int)resources["Lumber"], (int)resources["Iron"], (int)resources["Amber"]));
        Assert.Equal(new[] { 17, 5, 8 }, Kingdom.ReportedTypes(host));
        Assert.Empty(EngineHost.Exceptions);
    }

    // From the portal's window two pikemen and a paladin are summoned, the paladin is
    // cancelled from the queue and the training skipped; the server counts the troops.
    [Fact]
    public void TroopsAreSummonedCancelledAndSkipped()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        int lumber = kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber);
        PlaceableSummoningPortal portal = Kingdom.Element<PlaceableSummoningPortal>(kingdom, "aldric-summoningPortal1");
        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-summoningPortal1", UIWrapper.Instance.GetSummonTroopsButtonType());
        EngineHost.RunUntil(() => false, 3);

        foreach (TroopSubtype troop in new[] { TroopSubtype.Pikeman, TroopSubtype.Pikeman, TroopSubtype.Paladin })
        {
            ((UIButtonBase)Kingdom.Field(UITroopsMessage.Instance.GetComponentsInChildren<DragonButtonTroop>().Single(b => b.subtype == (int)troop), "button")).Press();
            EngineHost.Step(0.1f);
        }
        Assert.Equal(lumber - 25 - 25 - 40, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        SummonItemQueueTrainingTroop paladin = UITroopsMessage.Instance.GetComponentsInChildren<SummonItemQueueTrainingTroop>().Single(i => i.TroopData != null && i.TroopData.Subtype == (int)TroopSubtype.Paladin);
        ((UIButtonBase)Kingdom.Field(paladin, "cancelButton")).Press();
        Assert.Equal(lumber - 50, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.True(portal.IsProducing);

        int amber = kingdom.MyTownResources.GetAmount((int)ResourceType.Amber);
        EngineHost.Step(0.1f);
        ((DragonUIButtonFinishNow)Kingdom.Field(Kingdom.Field(UITroopsMessage.Instance, "queueSection"), "finishNowButton")).Press();
        Assert.False(portal.IsProducing);
        Assert.True(kingdom.MyTownResources.GetAmount((int)ResourceType.Amber) < amber);
        Kingdom.Report(host);

        JsonArray troops = (JsonArray)Kingdom.User(host)["troops"];
        Assert.Equal(14, (int)troops.Single(t => (string)t["subtype"] == "Pikeman")["amount"]);
        Assert.Equal(new[] { 14, 14, 14, 15, 16 }, Kingdom.ReportedTypes(host));
        Assert.Empty(EngineHost.Exceptions);
    }

    // The pikemen are upgraded from the boot camp's window: the camp's HUD shows the
    // upgrade's time, the server keeps the new level, and once the wait is skipped from the camp's
    // bar the pikemen stand at level 2.
    [Fact]
    public void TroopIsUpgradedAtTheBootCamp()
    {
        using var host = new GameHost();
        MyKingdomFlowTests.AddBuildings(host, ("BootCamp", "bootCamp-0000b1", 28, 28));
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        PlaceableBootCamp camp = Kingdom.Element<PlaceableBootCamp>(kingdom, "aldric-bootCamp-0000b1");

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-bootCamp-0000b1", UIWrapper.Instance.GetBootCampButtonType());
        EngineHost.RunUntil(() => false, 3);
        ((UIButtonBase)Kingdom.Field(UITroopsMessage.Instance.GetComponentsInChildren<DragonButtonTroop>().Single(b => b.subtype == (int)TroopSubtype.Pikeman), "button")).Press();
        UITroopInfo troopWindow = GameObject.Find("UITroopsManager").GetComponent<UITroopsManager>().messageUnitsInfo;
        EngineHost.Step(0.1f);
        ((UIButtonBase)Kingdom.Field(troopWindow, "upgradeButton")).Press();
        Assert.True(camp.IsResearching && camp.Hud.TimeProgressBar.IsVisible);
        Kingdom.Report(host);
        // The research is paid in the troop's upgrade resource.
        Assert.Contains("Iron 1900, Lumber 4200", GameScenes.HudResources());
        JsonNode level = ((JsonArray)Kingdom.ServerKingdomElements(host).Single(e => (string)e["id"] == "aldric-bootCamp-0000b1")["troopsCurrentLevel"]).Single();
        Assert.Equal(("Pikeman", 2), ((string)level["type"], (int)level["level"]));

        MyKingdomFlowTests.Tap(kingdom.MainBuilding);
        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-bootCamp-0000b1", UIWrapper.Instance.GetSkipButtonType());
        Assert.False(camp.IsResearching || camp.Hud.TimeProgressBar.IsVisible);
        Assert.Equal(2, kingdom.TroopInstanceDescriptions.GetLevel((int)TroopSubtype.Pikeman));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A creature walks the kingdom; hunted, it walks into the trap set on a free tile, and
    // the trap holds it for the hunt's time, then goes with its reward; the server drops it.
    [Fact]
    public void CreatureWalksAndIsHunted()
    {
        using var host = new GameHost();
        Kingdom.AddObstacle(host, "movingObstaclesLoadingData", "aldric-c0ffee");
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        PlaceableMovingObstaclesForKingdomBase creature = Kingdom.Element<PlaceableMovingObstaclesForKingdomBase>(kingdom, "aldric-c0ffee");
        Vector3 start = creature.MainModel.position;
        Assert.True(EngineHost.RunUntil(() => Vector3.Distance(creature.MainModel.position, start) > 1f, 300));
        int lumber = kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber);

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-c0ffee", UIWrapper.Instance.GetRemoveMovingButtonType());
        PlaceableTrapObstacle trap = Kingdom.Element<PlaceableTrapObstacle>(kingdom, "aldric-c0ffee");
        Assert.Equal(lumber - 100, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.True(EngineHost.RunUntil(() => creature == null, 100, 0.5f));
        Assert.True(EngineHost.RunUntil(() => trap == null, 40, 1f));
        Assert.Equal(lumber - 100 + 25, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));

        Kingdom.Report(host);
        Assert.DoesNotContain(Kingdom.ServerKingdomElements(host), e => (string)e["id"] == "aldric-c0ffee");
        Assert.Equal(new[] { 47 }, Kingdom.ReportedTypes(host));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A rock's removal, pressed on its bar, costs its data's price and a builder for its
    // removal time; then the rock goes with its reward, on the server too.
    [Fact]
    public void RemovedRockCostsItsPriceAndGivesItsReward()
    {
        using var host = new GameHost();
        Kingdom.AddObstacle(host, "staticObstaclesLoadingData", "aldric-rock1", "Rock");
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        int lumber = kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber);

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-rock1", UIWrapper.Instance.GetRemoveStaticButtonType());
        Assert.Equal(lumber - 100, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.Equal(1, kingdom.BuildersManager.NumberOfBusyBuilders);
        Assert.True(EngineHost.RunUntil(() => kingdom.SlowFindElementInfoById("aldric-rock1") == null, 40, 1f));
        Assert.Equal(lumber - 100 + 25, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.Equal(0, kingdom.BuildersManager.NumberOfBusyBuilders);

        Kingdom.Report(host);
        Assert.DoesNotContain(Kingdom.ServerKingdomElements(host), e => (string)e["id"] == "aldric-rock1");
        Assert.Equal(new[] { 46 }, Kingdom.ReportedTypes(host));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A level's scene holds a drakecapult and an obstacle set by hand; the campaign's
    // loading data takes them at the tiles where they stand, and the markers leave the scene.
    [Fact]
    public void LevelEditionMarkersBecomeTheLevelsElements()
    {
        using var host = new GameHost();
        Kingdom.Load(host);
        CommonLevelEditionBuilding catapult = Kingdom.Create<CommonLevelEditionBuilding>("Drakecapult marker", b =>
            Kingdom.Set(b, "buildingData", new KingdomBuildingLoadingData { subtype = BuildingSubtype.Drakecapult, level = 2 }));
        catapult.transform.position = SceneElementUtils.GetElementCenterPosition(new Tile(3, 4), 1);
        LevelEditionObstacle trap = Kingdom.Create<LevelEditionObstacle>("Trap marker", o =>
            Kingdom.Set(o, "loadingData", new ObstacleLoadingData { subtype = ObstacleSubtype.TrapAvatar }));
        trap.transform.position = SceneElementUtils.GetElementCenterPosition(new Tile(7, 8), 1);

        CampaignLoadingData level = new CampaignLoadingData();

        BuildingLoadingData building = Assert.Single(level.BuildingsData);
        Assert.Equal(((int)BuildingSubtype.Drakecapult, 2, 3, 4), (building.SubtypeAsInt, building.level, building.lowestTile.row, building.lowestTile.column));
        ObstacleLoadingData obstacle = Assert.Single(level.ObstaclesData);
        Assert.Equal((ObstacleSubtype.TrapAvatar, 7, 8), (obstacle.subtype, obstacle.lowestTile.row, obstacle.lowestTile.column));
        Assert.False(catapult.gameObject.activeSelf || trap.gameObject.activeSelf);
    }
}

/// <summary>
/// My Kingdom of a seeded user, loaded as the game does after the session start: the session
/// service fills the loading data, then the kingdom's manager loads it from prefabs made here (a
/// root with the element's behaviour and a child with its info and model).
/// </summary>
internal static class Kingdom
{
    public const string USER = "aldric";

    private static readonly Dictionary<BuildingSubtype, Type> Behaviours = new Dictionary<BuildingSubtype, Type>
    {
        { BuildingSubtype.Castle, typeof(PlaceableCastle) },
        { BuildingSubtype.LumberDepot, typeof(DragonPlaceableResourceContainer) },
        { BuildingSubtype.IronDepot, typeof(DragonPlaceableResourceContainer) },
        { BuildingSubtype.LumberMill, typeof(DragonPlaceableResourceProducer) },
        { BuildingSubtype.IronMine, typeof(DragonPlaceableResourceProducer) },
        { BuildingSubtype.DragonNest, typeof(PlaceableDragonNest) },
        { BuildingSubtype.SummoningPortal, typeof(PlaceableSummoningPortal) },
        { BuildingSubtype.BootCamp, typeof(PlaceableBootCamp) },
        { BuildingSubtype.MessHall, typeof(PlaceableMessHall) },
        { BuildingSubtype.Drakecapult, typeof(PlaceableDamageProducerBuilding) },
        { BuildingSubtype.Wall, typeof(PlaceableWall) },
        { BuildingSubtype.BreedingTunnel, typeof(PlaceableBreedingTunnel) },
        { BuildingSubtype.GnomeChalet, typeof(PlaceableGnomeChalet) },
    };

    public static JsonObject User(GameHost host)
    {
        return host.Server.State.FindUser(USER);
    }

    /// <summary>Every element of the user's kingdom as the server keeps it.</summary>
    public static List<JsonNode> ServerKingdomElements(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            JsonObject kingdom = (JsonObject)User(host)["kingdom"];
            return kingdom.Select(list => list.Value).OfType<JsonArray>().SelectMany(list => list).Select(e => e.DeepClone()).ToList();
        }
    }

    /// <summary>The shop's purchase of a building, waiting to be placed.</summary>
    public static DragonPlaceAfterPurchaseHelper Purchase(BuildingSubtype subtype)
    {
        DragonPlaceAfterPurchaseHelper purchase = Create<DragonPlaceAfterPurchaseHelper>("Purchase of " + subtype, FillSerializedFields);
        purchase.Initialize((int)subtype);
        return purchase;
    }

    /// <summary>A building bought and placed: its construction site.</summary>
    public static PlaceablePlacedElement Place(MyKingdomManager kingdom, BuildingSubtype subtype)
    {
        PreEditionOperationValidator.ValidatePurchaseBuilding(Purchase(subtype));
        return (PlaceablePlacedElement)kingdom.BuildingsUnderConstruction.Last().ElementBehaviour;
    }

    /// <summary>The types of the transactions the server got from the user, in order.</summary>
    public static int[] ReportedTypes(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            return ((JsonArray)User(host)["transactionLog"]).Select(t => (int)t["type"]).ToArray();
        }
    }

    /// <summary>The behaviour of the kingdom's element with this id.</summary>
    public static T Element<T>(MyKingdomManager kingdom, string id) where T : class
    {
        return kingdom.SlowFindElementInfoById(id).ElementBehaviour as T;
    }

    /// <summary>Sends the queued transactions now and waits for the server's answer.</summary>
    public static void Report(GameHost host)
    {
        bool reported = false;
        ((TransactionManager)Locator.Transactions).SucceededReportDelegate += () => reported = true;
        Locator.Transactions.ForceTransactionReport();
        host.RunUntil(() => reported, 300);
    }

    /// <summary>A new object with the script, its serialized fields set before it wakes.</summary>
    public static T Create<T>(string name, Action<T> serialize = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        serialize?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>The seeded user's kingdom, loaded from the session the server starts.</summary>
    public static MyKingdomManager Load(GameHost host)
    {
        GameObject globals = new GameObject("Globals");
        globals.SetActive(false);
        globals.AddComponent<DragonGlobalParams>();
        Set(globals.AddComponent<DragonLevelLoader>(), "debugTroopsForRaid", new List<DebugTroopDefinition>());
        Set(globals.GetComponent<DragonLevelLoader>(), "debugDragonsForRaid", new List<DragonAtEnemyKingdomLoadingData>());
        globals.AddComponent<DragonSessionInformation>();
        globals.AddComponent<RalratiaManager>();
        DefaultBuildingData defaults = new DefaultBuildingData();
        defaults.resourceContainerBuilding = new ResourceContainerDataContainer();
        Set(defaults.resourceContainerBuilding, "storedResourceTypes", new List<ResourceType>());
        Set(globals.AddComponent<MainConfig>(), "defaultBuildingData", defaults);
        globals.AddComponent<MyTownManagerSettings>();
        globals.AddComponent<DefaultTransactionManager>();
        globals.SetActive(true);
        DragonSessionInformation.Instance.SetUserId(USER);

        SessionStartService session = new SessionStartService();
        bool done = false;
        session.SucceededEvent += s => done = true;
        session.StartService(globals.GetComponent<RalratiaManager>(), new Hashtable { { "locale", "English" } }, false);
        host.RunUntil(() => done, 300);
        typeof(LevelLoader).GetProperty("DataForMyTown").SetValue(LevelLoader.Instance, session.MyKingdomLoadingData);

        GameObject scenery = new GameObject("Scenery");
        scenery.AddComponent<DragonLevelAttributes>();
        scenery.AddComponent<DragonCommonLevelAssetManager>();
        Set(Child(scenery.transform, "Scaffolding template").AddComponent<Scaffolding>(), "size", 1);
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 40, -30);
        camera.transform.LookAt(Vector3.zero);
        new GameObject("Notifications").AddComponent<MyKingdomLocalNotifications>();
        Create<KingdomUI>("UI", ui =>
        {
            // Only the HUD's gnome button and contextual bar are used; its indicators are not part
            // of this world.
            GameObject hudObject = Child(ui.transform, "Hud");
            hudObject.SetActive(false);
            HudMyKingdom hud = hudObject.AddComponent<HudMyKingdom>();
            Set(hud, "gnomeButton", Child(hudObject.transform, "Gnome button").AddComponent<UISpecialPackageGnomeButton>());
            MyKingdomContextualBar bar = Child(ui.transform, "Contextual bar").AddComponent<MyKingdomContextualBar>();
            FillSerializedFields(bar);
            Set(hud, "contextualBar", bar);
            Set(ui, "hud", hud);
            ui.gameObject.AddComponent<DragonUIWrapper>();
            FillSerializedFields(ui);
        });
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject town = new GameObject("My Kingdom");
        town.SetActive(false);
        MyKingdomManager manager = town.AddComponent<MyKingdomManager>();
        Set(manager, "townEditionHelper", new MyKingdomEditionHelper());
        SpecialPackageSettings packages = ScriptableObject.CreateInstance<SpecialPackageSettings>();
        Set(packages, "specialPackagesDescriptors", new List<SpecialDescriptor>());
        Set(manager, "specialPackagesSettings", packages);
        OriginalBuildings originals = manager.OriginalBuidings;
        Set(originals, "buildings", Behaviours.Select(b => MakePrefab(prefabs, b.Key, b.Value)).ToList());
        GameObject scaffolding = new GameObject("Scaffolding");
        scaffolding.transform.parent = prefabs.transform;
        scaffolding.AddComponent<DragonPlaceableBuildingUnderConstruction>();
        Set(Child(scaffolding.transform, "Scaffolding info").AddComponent<DragonUnderConstructionBuildingInfo>(), "size", 1);
        Set(originals, "buildingsUnderConstruction", new List<GameObject> { scaffolding });
        town.SetActive(true);
        host.RunUntil(() => manager.IsTownLoaded, 100);
        return manager;
    }

    /// <summary>
    /// An obstacle of the subtype in the given list ("staticObstaclesLoadingData" or
    /// "movingObstaclesLoadingData") at tile (5, 30); the seed's game data has removing one cost
    /// 100 lumber and take 30 s.
    /// </summary>
    public static void AddObstacle(GameHost host, string obstacleList, string obstacleId, string subtype = "Undefined")
    {
        lock (host.Server.State.Lock)
        {
            ((JsonArray)User(host)["kingdom"][obstacleList]).Add(new JsonObject
            {
                ["id"] = obstacleId, ["subtype"] = subtype, ["lowestTile"] = new JsonObject { ["row"] = 5, ["column"] = 30 }
            });
        }
    }

    private static GameObject prefabAssets;

    private static GameObject PrefabAssets
    {
        get
        {
            if (prefabAssets == null)
            {
                prefabAssets = new GameObject("Prefab assets");
                prefabAssets.SetActive(false);
            }
            return prefabAssets;
        }
    }

    private static GameObject MakePrefab(GameObject parent, BuildingSubtype subtype, Type behaviour)
    {
        GameObject root = new GameObject(subtype.ToString());
        root.transform.parent = parent.transform;
        Component element = root.AddComponent(behaviour);
        FillSerializedFields(element);
        root.AddComponent<BoxCollider>().size = new Vector3(3, 3, 3);
        if (Find(behaviour, "subtype") != null)
        {
            Set(element, "subtype", subtype);
        }

        GameObject infoObject = new GameObject(subtype + " info");
        infoObject.transform.parent = root.transform;
        Component info = subtype == BuildingSubtype.Castle ? infoObject.AddComponent<CastleBasicInfo>()
            : subtype == BuildingSubtype.GnomeChalet ? infoObject.AddComponent<GnomeChaletBasicInfo>()
            : subtype == BuildingSubtype.Drakecapult ? infoObject.AddComponent<DragonBasicDamageProducerBuildingInfo>()
            : infoObject.AddComponent<DragonGenericBuildingInfo>();
        if (Find(info.GetType(), "subType") != null)
        {
            Set(info, "subType", subtype);
        }

        if (info is GnomeChaletBasicInfo)
        {
            FillSerializedFields(infoObject.AddComponent<GnomeChaletAvailabilityEffect>());
            ((Component)Find(behaviour, "gnomePrefab").GetValue(element)).gameObject.AddComponent<Animation>();
        }
        Set(info, "buildingTypeForEnemyKingdom", subtype == BuildingSubtype.Drakecapult ? BuildingType.Defensive
            : subtype == BuildingSubtype.Wall ? BuildingType.Wall : BuildingType.Generator);
        GameObject model = new GameObject(subtype + " model");
        model.transform.parent = infoObject.transform;
        Set(info, "normalModel", model);
        return root;
    }

    /// <summary>
    /// What the prefab's inspector holds: an empty string or list for each serialized one, a
    /// plain value of each serialized class, and a child object with the component for each
    /// serialized component or object (its own fields filled the same way).
    /// </summary>
    private static void FillSerializedFields(Component element)
    {
        FillSerializedFields(element, 0);
    }

    private static void FillSerializedFields(Component element, int depth)
    {
        for (Type type = element.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(element) != null)
                {
                    continue;
                }
                Type fieldType = field.FieldType;
                if (fieldType == typeof(string))
                {
                    field.SetValue(element, string.Empty);
                }
                else if (fieldType.IsArray)
                {
                    field.SetValue(element, Array.CreateInstance(fieldType.GetElementType(), 0));
                }
                else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(element, Activator.CreateInstance(fieldType));
                }
                else if (fieldType == typeof(GameObject))
                {
                    field.SetValue(element, Child(element.transform, field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(fieldType) && !fieldType.IsAbstract && depth < 4)
                {
                    // A prefab is an asset of its own; anything else is part of the element.
                    Transform parent = field.Name.ToLower().Contains("prefab") ? PrefabAssets.transform : element.transform;
                    Component component = Child(parent, field.Name).AddComponent(fieldType);
                    FillSerializedFields(component, depth + 1);
                    field.SetValue(element, component);
                }
                else if (fieldType.IsClass && fieldType != typeof(string) && !typeof(UnityEngine.Object).IsAssignableFrom(fieldType)
                    && fieldType.IsSerializable && fieldType.GetConstructor(Type.EmptyTypes) != null)
                {
                    field.SetValue(element, Activator.CreateInstance(fieldType));
                }
            }
        }
    }

    private static GameObject Child(Transform parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    public static object Field(object target, string field)
    {
        return Find(target.GetType(), field).GetValue(target);
    }

    /// <summary>Sets a serialized field, as the inspector would.</summary>
    public static void Set(object target, string field, object value)
    {
        Find(target.GetType(), field).SetValue(target, value);
    }

    private static FieldInfo Find(Type type, string field)
    {
        for (; type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (info != null)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The kingdom's interface with its HUD and messages; of the scene's windows only the
    /// achievements window, which the kingdom feeds as it loads.
    /// </summary>
    private class KingdomUI : DragonUIForMyKingdomBase
    {
        private readonly LocatorForUI services = new LocatorForUI();

        public override IServiceLocator ServiceLocator
        {
            get { return services; }
        }

        public override void OnSceneLoaded()
        {
            Transform windows = new GameObject("Window prefabs").transform;
            windows.gameObject.SetActive(false);
            Set(services, "Achievement", GameScenes.CreateWired(typeof(UIAchievement), "Achievements", windows, windows));
            services.Initialize(transform);
        }
    }
}
