// The scenes of a raid, of a replay and of the campaign's levels, as Unity would build them from
// their files: the objects, their scripts and their prefabs. Nothing here runs game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    public const string EnemySearch = "Get Enemy Kingdom";
    public const string PvpKingdom = "PVP Kingdom";
    public const string ReplaySearch = "Get Replay Info";
    public const string ReplayKingdom = "Replay Kingdom";

    /// <summary>
    /// The family of each campaign level's scenery, indexed by the level as DragonLevelLoader reads
    /// it (entry 0 is no level): "Level 1" to "Level 3".
    /// </summary>
    public static readonly List<DragonFamily> StoryModeFamilies = new List<DragonFamily> { DragonFamily.Fire, DragonFamily.Fire, DragonFamily.Earth, DragonFamily.Water };

    /// <summary>Each building a raided kingdom may hold: the attackable behaviour on its prefab's root and the info on its child.</summary>
    public static readonly Dictionary<BuildingSubtype, (Type Behaviour, Type Info)> AttackableBuildings = new Dictionary<BuildingSubtype, (Type, Type)>
    {
        { BuildingSubtype.Castle, (typeof(AttackableCastle), typeof(CastleBasicInfo)) },
        { BuildingSubtype.LumberMill, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.LumberDepot, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.IronMine, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.IronDepot, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.BrightsteelLab, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.BrightsteelDepot, (typeof(DragonAttackableResourceBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.DragonDen, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.DragonNest, (typeof(AttackableDragonNest), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.SummoningPortal, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.BootCamp, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.BreedingTunnel, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.MessHall, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.GuildOracle, (typeof(AttackableGenericBuilding), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.GnomeChalet, (typeof(AttackableGnomeChalet), typeof(GnomeChaletBasicInfo)) },
        { BuildingSubtype.Wall, (typeof(AttackableWall), typeof(DragonGenericBuildingInfo)) },
        { BuildingSubtype.DragonBarrier, (typeof(AttackableDragonBarrier), typeof(BoosterBuildingBasicInfo)) },
        { BuildingSubtype.Drakecapult, (typeof(AttackableGenericDamageProducerBuilding), typeof(DragonBasicDamageProducerBuildingInfo)) },
        { BuildingSubtype.GoblinSilo, (typeof(AttackableGenericDamageProducerBuilding), typeof(DragonBasicDamageProducerBuildingInfo)) },
        { BuildingSubtype.IcePillar, (typeof(AttackableIcePillar), typeof(IcePillarBasicInfo)) },
        { BuildingSubtype.InfernoRidge, (typeof(AttackableGenericDamageProducerBuilding), typeof(DragonBasicDamageProducerBuildingInfo)) },
        { BuildingSubtype.PolymorphTower, (typeof(AttackablePolymorphTower), typeof(PolymorphTowerBasicInfo)) },
        { BuildingSubtype.PowerTower, (typeof(AttackablePowerTower), typeof(BoosterBuildingBasicInfo)) },
        { BuildingSubtype.ShacklePeak, (typeof(AttackableShacklePeak), typeof(DragonBasicDamageProducerBuildingInfo)) },
        { BuildingSubtype.SniperBarricade, (typeof(AttackableGenericDamageProducerBuilding), typeof(DragonBasicDamageProducerBuildingInfo)) },
        { BuildingSubtype.TrollTower, (typeof(AttackableGenericDamageProducerBuilding), typeof(DragonBasicDamageProducerBuildingInfo)) }
    };

    /// <summary>Each building of a replayed kingdom: the replay's behaviour on its prefab's root (the info on its child is the raid's).</summary>
    public static readonly Dictionary<BuildingSubtype, Type> ReplayBuildings = new Dictionary<BuildingSubtype, Type>
    {
        { BuildingSubtype.Castle, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.LumberMill, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.LumberDepot, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.IronMine, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.IronDepot, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.BrightsteelLab, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.BrightsteelDepot, typeof(ResourceBuildingForReplay) },
        { BuildingSubtype.DragonDen, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.DragonNest, typeof(DragonNestForReplay) },
        { BuildingSubtype.SummoningPortal, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.BootCamp, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.BreedingTunnel, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.MessHall, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.GuildOracle, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.GnomeChalet, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.Wall, typeof(WallForReplay) },
        { BuildingSubtype.DragonBarrier, typeof(BoosterBuildingForReplay) },
        { BuildingSubtype.Drakecapult, typeof(GenericDamageProducerBuildingForReplay) },
        { BuildingSubtype.GoblinSilo, typeof(GenericDamageProducerBuildingForReplay) },
        { BuildingSubtype.IcePillar, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.InfernoRidge, typeof(GenericDamageProducerBuildingForReplay) },
        { BuildingSubtype.PolymorphTower, typeof(GenericBuildingForReplay) },
        { BuildingSubtype.PowerTower, typeof(BoosterBuildingForReplay) },
        { BuildingSubtype.ShacklePeak, typeof(ShacklePeakForReplay) },
        { BuildingSubtype.SniperBarricade, typeof(GenericDamageProducerBuildingForReplay) },
        { BuildingSubtype.TrollTower, typeof(GenericDamageProducerBuildingForReplay) }
    };

    /// <summary>The troops a raid brings: the behaviour of each one's prefab.</summary>
    public static readonly Dictionary<TroopSubtype, Type> AttackingTroops = new Dictionary<TroopSubtype, Type>
    {
        { TroopSubtype.Pikeman, typeof(SimpleMeleeTroopAtEnemyKingdom) },
        { TroopSubtype.Paladin, typeof(SimpleMeleeTroopAtEnemyKingdom) },
        { TroopSubtype.DwarvenRifleman, typeof(DwarvenRiflemanAtEnemyKingdom) },
        { TroopSubtype.Treant, typeof(SimpleMeleeTroopAtEnemyKingdom) },
        { TroopSubtype.Yeti, typeof(SimpleMeleeTroopAtEnemyKingdom) },
        { TroopSubtype.AirElemental, typeof(AirElementalAtEnemyKingdom) },
        { TroopSubtype.EarthElemental, typeof(EarthElementalAtEnemyKingdom) }
    };

    /// <summary>The melee troops that hold an attack of their own.</summary>
    private static readonly Dictionary<TroopSubtype, Type> MeleeAttacks = new Dictionary<TroopSubtype, Type>
    {
        { TroopSubtype.Treant, typeof(TreantAttackAbility) },
        { TroopSubtype.Yeti, typeof(YetiAttackAbility) }
    };

    /// <summary>Registers the scenes of a raid, of a replay and of the campaign's levels.</summary>
    private static void RegisterRaidScenes()
    {
        EngineHost.RegisterScene(EnemySearch, CreateEnemySearchScene);
        EngineHost.RegisterScene(PvpKingdom, CreatePvpKingdomScene);
        EngineHost.RegisterScene(ReplaySearch, CreateReplaySearchScene);
        EngineHost.RegisterScene(ReplayKingdom, CreateReplayKingdomScene);
        for (int level = 1; level < StoryModeFamilies.Count; level++)
        {
            int number = level;
            EngineHost.RegisterScene("Level " + number, () => CreateCampaignLevelScene(number));
        }
    }

    /// <summary>The search of an opponent: the loading screen's parts and the screen that asks the server.</summary>
    private static void CreateEnemySearchScene()
    {
        CreateLoadingUI();
        Create<GetEnemyKingdomScreen>("GetEnemyKingdomScreen");
    }

    /// <summary>The fetch of a kept replay: the loading screen's parts and the screen that fetches it.</summary>
    private static void CreateReplaySearchScene()
    {
        CreateLoadingUI();
        Create<ReplaysPersistanceManager>("Replays", replays => Set(replays, "serverSettings", Resources.Load<AmazonSettings>("AmazonSettings")));
        Create<GetReplayInfoScreen>("GetReplayInfoScreen");
    }

    /// <summary>
    /// The scripts of a raid on another player: the raid's manager with the attackable building
    /// prefabs and the troops it brings, the transactions of the raid and their reporter, where
    /// the replay is kept, the camera, the controls, and the raid's interface with its HUD.
    /// </summary>
    private static void CreatePvpKingdomScene()
    {
        Transform prefabs = CreateRaidCommon<EnemyKingdomCameraBehavioursController>();
        Create<TransactionManagerAtPVP>("Transaction Manager");
        Create<TransactionAtPVP>("TransactionAtEnemyKingdom");
        Create<ReplaysPersistanceManager>("Replays", replays => Set(replays, "serverSettings", Resources.Load<AmazonSettings>("AmazonSettings")));
        GameObject hudRoot = new GameObject("HUD");
        hudRoot.SetActive(false);
        Component hud = CreateWired(typeof(HudPVPKingdom), "Hud PVP Kingdom", hudRoot.transform, prefabs);
        AddHudInfoParts(hud, "HudInfoPrefab", prefabs, typeof(HudOpponentName), typeof(HudGuildName), typeof(HudLevelIndicatorForEnemyTown),
            typeof(HudHonor), typeof(HudHonorOnDefeat), typeof(HudEggsEnemyKingdom), typeof(UIIngameRaidResultStars));
        GiveGlowsTheirSprites(prefabs);
        hudRoot.SetActive(true);
        CreateRaidManager(typeof(PVPKingdomManager), "PVPKingdomManager", prefabs, null);
    }

    /// <summary>
    /// The scripts of a replay: its manager with the replay's building, scaffolding and rock
    /// prefabs and the troops and dragon it brings in, the camera, and the replay's interface with
    /// its HUD.
    /// </summary>
    private static void CreateReplayKingdomScene()
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        CreateWired(typeof(DragonCommonLevelAssetManager), "Common Level Assets", null, prefabs);
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        CreateWired(typeof(DragonUIForReplayKingdom), "UI Replay Kingdom", null, prefabs);
        GameObject hudRoot = new GameObject("HUD");
        hudRoot.SetActive(false);
        AddReplayHudParts((HudReplayTown)CreateWired(typeof(HudReplayTown), "Hud Replay Town", hudRoot.transform, prefabs), prefabs);
        hudRoot.SetActive(true);
        List<GameObject> buildings = new List<GameObject>();
        foreach (KeyValuePair<BuildingSubtype, Type> pair in ReplayBuildings)
        {
            buildings.Add(CreateReplayBuildingPrefab(pair.Key, pair.Value, AttackableBuildings[pair.Key].Info, prefabs));
        }
        List<TroopAtReplayKingdom> troops = new List<TroopAtReplayKingdom>();
        foreach (KeyValuePair<TroopSubtype, Type> pair in AttackingTroops)
        {
            // The replayed troop shows the model of the raid's troop.
            TroopAssetsInstance raidAssets = Get<TroopAssetsInstance>(CreateTroopPrefab(pair.Key, pair.Value, prefabs), "assetsInstance");
            TroopAtReplayKingdom troop = Child<TroopAtReplayKingdom>(prefabs.gameObject, pair.Key + " Replay");
            FillSerializedDefaults(troop, 0);
            Set(Get<TroopAssetsInstance>(troop, "assetsInstance"), "assetsPrefab", Get<TroopGeneralData>(raidAssets, "assetsPrefab"));
            troops.Add(troop);
        }
        TownManager manager = CreateTownManager(typeof(ReplayKingdomManager), "ReplayKingdomManager", buildings);
        Set(manager, "troopPrefabs", troops);
        CreateSiteAndRockPrefabs(manager, typeof(BuildingUnderConstructionForReplay), null, prefabs);
        Wire(manager, manager.gameObject, prefabs, 0);
        manager.gameObject.SetActive(true);
    }

    /// <summary>
    /// The replay HUD's info panel, shown with the HUD: the attacker's name, guild, level and eggs,
    /// the defender's level, and each resource left and stolen; on its results screen the
    /// defender's name, guild and eggs and each player's honor.
    /// </summary>
    private static void AddReplayHudParts(HudReplayTown hud, Transform prefabs)
    {
        GameObject panel = new GameObject("Info Panel");
        panel.transform.parent = hud.transform;
        foreach (Type part in new[] { typeof(HudReplayAttackerName), typeof(HudReplayAttackerGuildName), typeof(HudLevelIndicatorForReplayAttacker), typeof(HudReplayAttackerEggs), typeof(HudLevelIndicatorForReplayDefender) })
        {
            CreateWired(part, part.Name, panel.transform, prefabs);
        }
        foreach (ResourceType type in new[] { ResourceType.Lumber, ResourceType.Iron, ResourceType.Brightsteel })
        {
            Set(CreateWired(typeof(HudReplayAvailableResourceIndicator), "Available " + type, panel.transform, prefabs), "resourceType", (int)type);
            Set(CreateWired(typeof(HudReplayStolenResourceIndicator), "Stolen " + type, panel.transform, prefabs), "resourceType", (int)type);
        }
        Set(hud, "objectsActiveOnVisible", new[] { panel });

        Transform results = Get<UIReplayResultsScreen>(hud, "resultsScreenPrefab").transform;
        foreach (Type part in new[] { typeof(HudReplayDefenderName), typeof(HudReplayDefenderGuildName), typeof(HudReplayDefenderEggs) })
        {
            CreateWired(part, part.Name, results, prefabs);
        }
        Set(CreateWired(typeof(HudReplayPlayerHonor), "Attacker Honor", results, prefabs), "isAttakerPlayer", true);
        CreateWired(typeof(HudReplayPlayerHonor), "Defender Honor", results, prefabs);
    }

    /// <summary>A replayed building's prefab: the behaviour on the root, the info on a child; a defence also has what it fires.</summary>
    private static GameObject CreateReplayBuildingPrefab(BuildingSubtype subtype, Type behaviour, Type infoType, Transform prefabs)
    {
        GameObject root = new GameObject(NameOf(subtype));
        root.transform.parent = prefabs;
        Component element = root.AddComponent(behaviour);
        FillSerializedDefaults(element, 0);
        if (HasField(behaviour, "subtype"))
        {
            Set(element, "subtype", subtype);
        }
        Component info = Child<Transform>(root, NameOf(subtype) + " Info").gameObject.AddComponent(infoType);
        FillSerializedDefaults(info, 0);
        if (HasField(infoType, "subType"))
        {
            Set(info, "subType", subtype);
        }
        Wire(info, info.gameObject, prefabs, 1);
        Wire(element, root, prefabs, 1);
        if (element is ShacklePeakForReplay)
        {
            Set(Get<BasicBehaviorForArmedDefensiveBuilding>(element, "basicBehavior"), "effect", root.AddComponent<NonProjectilDamageBuildingEffectForReplay>());
        }
        else if (element is GenericDamageProducerBuildingForReplay)
        {
            // The goblin silo fires its shell, the others a stone.
            ProjectileDamageBuildingEffectForReplay effect = root.AddComponent<ProjectileDamageBuildingEffectForReplay>();
            Set(effect, "projectilePrefab", subtype == BuildingSubtype.GoblinSilo ? CreateProjectilePrefab<GoblinSiloProjectileForRelayElements>("Goblin Silo Shell", prefabs)
                : CreateProjectilePrefab<Projectile>("Stone", prefabs));
            Set(effect, "settings", ScriptableObject.CreateInstance<ProjectileDamageBuildingEffectSettings>());
            Set(Get<BasicBehaviorForDamageProducerBuilding>(element, "basicBehavior"), "effect", effect);
        }
        return root;
    }

    /// <summary>The sprite each glow of the interface's prefabs makes shine.</summary>
    private static void GiveGlowsTheirSprites(Transform prefabs)
    {
        foreach (UISpriteAlphaAnimation glow in prefabs.GetComponentsInChildren<UISpriteAlphaAnimation>(true))
        {
            SimpleSprite sprite = glow.gameObject.AddComponent<SimpleSprite>();
            sprite.gameObject.AddComponent<MeshRenderer>();
            Set(glow, "sprite", sprite);
        }
    }

    /// <summary>
    /// The parts of a raid HUD's info panel, the prefab that the HUD copies in as the town loads,
    /// each on an object of its own: a level's name on its label.
    /// </summary>
    private static void AddHudInfoParts(Component hud, string infoField, Transform prefabs, params Type[] parts)
    {
        Transform info = Get<HudEnemyResourcesIndicators>(hud, infoField).transform;
        foreach (Type part in parts)
        {
            Component component = CreateWired(part, part.Name, info, prefabs);
            if (component is UIHUDSingleplayerSceneNameBase)
            {
                component.gameObject.AddComponent<UILabel>();
            }
        }
    }

    /// <summary>
    /// A level of the campaign: its buildings placed by the level's edition, as the level's designer
    /// left them, and the level's information that its HUD names it by.
    /// </summary>
    private static void CreateCampaignLevelScene(int level)
    {
        Transform prefabs = CreateRaidCommon<EnemyKingdomCameraBehavioursController>();
        Create<DefaultTransactionManager>("Transaction Manager");
        Create<TransactionAtSinglePlayer>("TransactionAtEnemyKingdom");
        Create<SinglePlayerLevelInformationForUI>("Level Information", information => Set(information, "levelNumber", level));
        Component hud = CreateWired(typeof(HudSinglePlayer), "Hud Single Player", null, prefabs);
        AddHudInfoParts(hud, "HudInfoPrefab", prefabs, typeof(UIHUDSingleplayerSceneName), typeof(UIIngameRaidResultStars));
        PlaceLevelBuilding(BuildingSubtype.Castle, 15, 15, 300 * level);
        PlaceLevelBuilding(BuildingSubtype.GnomeChalet, 15, 19, 0);
        CreateRaidManager(typeof(EnemyKingdomManager), "Level " + level, prefabs, manager => Set(manager, "singlePlayerLevel", level));
    }

    /// <summary>A building of a level's edition on the tile given, holding the lumber given when it keeps resources.</summary>
    private static void PlaceLevelBuilding(BuildingSubtype subtype, int row, int column, int lumber)
    {
        GameObject marker = new GameObject(NameOf(subtype) + " marker");
        marker.SetActive(false);
        marker.transform.position = new Vector3(column * 3f, 0, row * 3f);
        if (subtype <= BuildingSubtype.BrightsteelDepot)
        {
            DragonResourceAmount stored = new DragonResourceAmount();
            Set(stored, "type", ResourceType.Lumber);
            stored.amount = lumber;
            DragonResourceAmountList storedList = new DragonResourceAmountList();
            storedList.list.Add(stored);
            ResourceBuildingLoadingData data = new ResourceBuildingLoadingData();
            Set(data, "subtype", subtype);
            Set(data, "level", 1);
            Set(data, "containedResources", storedList);
            Set(marker.AddComponent<ResourceLevelEditionBuilding>(), "buildingData", data);
        }
        else
        {
            KingdomBuildingLoadingData data = new KingdomBuildingLoadingData();
            Set(data, "subtype", subtype);
            Set(data, "level", 1);
            Set(marker.AddComponent<CommonLevelEditionBuilding>(), "buildingData", data);
        }
        marker.SetActive(true);
    }

    /// <summary>
    /// What every raid scene holds: the raid's settings, the eggs' assets, the camera and its
    /// behaviours (those of the scene's kind), the controls of the ridden dragon, the placing of
    /// units and the raid's interface.
    /// </summary>
    private static Transform CreateRaidCommon<TCameras>() where TCameras : EnemyKingdomCameraBehavioursController
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        Create<EnemyTownManagerSettings>("Town Settings");
        Create<CommonMessages>("Common Messages", SetCommonPopUpKeys);
        CreateWired(typeof(DragonCommonLevelAssetManager), "Common Level Assets", null, prefabs);

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.transform.position = new Vector3(45, 120, 45);
        mainCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        DragonRaidingBehaviour raiding = new DragonRaidingBehaviour();
        Set(raiding, "positionOffset", new Vector3(0, 5, -10));
        Set(raiding, "positionInterpSpeed", 5f);
        Set(raiding, "rotationInterpSpeed", 5f);
        Set(raiding, "fov", 50f);
        Create<TCameras>("Camera Behaviours", cameras =>
        {
            Set(cameras, "raiding", raiding);
            Set(cameras, "interpolating", new StaticInterpolatedCameraBehaviour());
            Set(cameras, "shaking", new ShakeCameraBehaviour());
        });

        InputControllersForDragonAtRaidSettings controls = ScriptableObject.CreateInstance<InputControllersForDragonAtRaidSettings>();
        Set(controls, "availableControllerPrefabs", new List<InputControllerBase> { Child<KeyboardController>(prefabs.gameObject, "Keyboard Controller") });
        Create<InputControllersForDragonAtRaid>("Input Controllers", inputs => Set(inputs, "settings", controls));
        Create<DragonPlaceUnitHelper>("Place Unit Helper");
        CreateWired(typeof(DragonUIForEnemyKingdom), "UI Enemy Kingdom", null, prefabs).gameObject.AddComponent<AudioSource>();
        return prefabs;
    }

    /// <summary>The raid's manager with its building, scaffolding and rock prefabs and the prefabs of the troops it brings.</summary>
    private static void CreateRaidManager(Type managerType, string name, Transform prefabs, Action<Component> serialize)
    {
        List<GameObject> buildings = new List<GameObject>();
        foreach (KeyValuePair<BuildingSubtype, (Type Behaviour, Type Info)> pair in AttackableBuildings)
        {
            buildings.Add(CreateAttackableBuildingPrefab(pair.Key, pair.Value.Behaviour, pair.Value.Info, prefabs));
        }
        List<GroundTroopAtEnemyKingdom> troops = new List<GroundTroopAtEnemyKingdom>();
        foreach (KeyValuePair<TroopSubtype, Type> pair in AttackingTroops)
        {
            troops.Add(CreateTroopPrefab(pair.Key, pair.Value, prefabs));
        }
        TroopAssetsAtEnemyKingdomSettings troopSettings = ScriptableObject.CreateInstance<TroopAssetsAtEnemyKingdomSettings>();
        Set(troopSettings, "troopPrefabs", troops);

        EnemyKingdomManager manager = (EnemyKingdomManager)CreateTownManager(managerType, name, buildings);
        CreateSiteAndRockPrefabs(manager, typeof(DragonAttackableBuildingUnderConstruction), null, prefabs);
        Set(manager.TroopAssets, "settings", troopSettings);
        serialize?.Invoke(manager);
        Wire(manager, manager.gameObject, prefabs, 0);
        manager.gameObject.SetActive(true);
    }

    /// <summary>
    /// An attackable building's prefab: the behaviour on the root, the info on a child with its
    /// model below it; an armed defence also has its target selector and what it fires.
    /// </summary>
    private static GameObject CreateAttackableBuildingPrefab(BuildingSubtype subtype, Type behaviour, Type infoType, Transform prefabs)
    {
        GameObject root = new GameObject(NameOf(subtype));
        root.transform.parent = prefabs;
        Component element = root.AddComponent(behaviour);
        FillSerializedDefaults(element, 0);
        foreach (string field in new[] { "subtype", "subType" })
        {
            if (HasField(behaviour, field))
            {
                Set(element, field, subtype);
            }
        }
        GameObject infoObject = new GameObject(NameOf(subtype) + " Info");
        infoObject.transform.parent = root.transform;
        Component info = infoObject.AddComponent(infoType);
        FillSerializedDefaults(info, 0);
        if (HasField(infoType, "subType"))
        {
            Set(info, "subType", subtype);
        }
        BuildingType type = subtype <= BuildingSubtype.BrightsteelDepot ? BuildingType.Generator : subtype == BuildingSubtype.Wall ? BuildingType.Wall
            : subtype >= BuildingSubtype.DragonBarrier ? BuildingType.Defensive : BuildingType.RESEARCH_BUILDING;
        Set(info, "buildingTypeForEnemyKingdom", type);
        // The element's sounds play from its info.
        infoObject.AddComponent<AudioSource>();
        Wire(info, infoObject, prefabs, 1);
        Wire(element, root, prefabs, 1);
        if (InfoValues.TryGetValue(subtype, out (string Field, object Value) value))
        {
            Set(info, value.Field, value.Value);
        }
        if (element is AttackableDamageProducerBuilding)
        {
            Set(info, "inflictedDamagePerSecond", 40);
        }
        if (element is AttackableArmedDefensiveBuilding)
        {
            // The defence's own target selector, else one that locks on the first target found
            // (the shackle peak's takes dragons only).
            Type selectorType = TargetSelectors.TryGetValue(subtype, out Type own) ? own : typeof(FirstFoundTargetSelectorForBuildings);
            Component selector = Child<Transform>(root, "Target Selector").gameObject.AddComponent(selectorType);
            if (element is AttackableShacklePeak)
            {
                Set(selector, "targetedTroopTypes", new List<TroopType> { TroopType.Dragon });
            }
            BasicBehaviorForArmedDefensiveBuilding basicBehavior = Get<BasicBehaviorForArmedDefensiveBuilding>(element, "basicBehavior");
            Set(basicBehavior, "effect", CreateDefenceEffect(subtype, root, prefabs));
            if (basicBehavior is BasicBehaviorForPolymorphTower)
            {
                Set(basicBehavior, "polymorphCooldownInSeconds", 10f);
            }
            if (basicBehavior is BasicBehaviorForShacklePeak)
            {
                Set(basicBehavior, "settings", CreateSettings<BasicBehaviorForShacklePeakSettings>(prefabs));
            }
        }
        return root;
    }

    /// <summary>The target selector of each defence that has one of its own.</summary>
    private static readonly Dictionary<BuildingSubtype, Type> TargetSelectors = new Dictionary<BuildingSubtype, Type>
    {
        { BuildingSubtype.IcePillar, typeof(MultiTargetSelector) },
        { BuildingSubtype.PolymorphTower, typeof(PolymorphTowerTargetSelector) },
        { BuildingSubtype.TrollTower, typeof(TrollTowerTargetSelector) }
    };

    /// <summary>What the inspector gives a defence's info beside its subtype: a barrier's health, a power tower's boost in percent, the ice pillar's slowdown, a polymorph's length.</summary>
    private static readonly Dictionary<BuildingSubtype, (string Field, object Value)> InfoValues = new Dictionary<BuildingSubtype, (string, object)>
    {
        { BuildingSubtype.DragonBarrier, ("boostMagnitude", 500) },
        { BuildingSubtype.PowerTower, ("boostMagnitude", 25) },
        { BuildingSubtype.IcePillar, ("freezeSlowDownPct", 30) },
        { BuildingSubtype.PolymorphTower, ("polymorphDurationInSeconds", 5f) }
    };

    /// <summary>
    /// What a defence does when it fires: the ice pillar slows its targets, the polymorph tower
    /// turns a dragon into a sheep, the shackle peak hurts its dragon with no projectile, the
    /// goblin silo fires its shell and the others a stone.
    /// </summary>
    private static ArmedBuildingEffect CreateDefenceEffect(BuildingSubtype subtype, GameObject root, Transform prefabs)
    {
        switch (subtype)
        {
            case BuildingSubtype.IcePillar:
                IcePillarEffect ice = root.AddComponent<IcePillarEffect>();
                Set(ice, "settings", CreateSettings<IcePillarEffectSettings>(prefabs));
                return ice;
            case BuildingSubtype.PolymorphTower:
                PolymorphTowerEffect polymorph = root.AddComponent<PolymorphTowerEffect>();
                Set(polymorph, "settings", CreateSettings<PolymorphTowerEffectSettings>(prefabs));
                return polymorph;
            case BuildingSubtype.ShacklePeak:
                return root.AddComponent<NonProjectilDamageBuildingEffect>();
            default:
                ProjectileDamageBuildingEffect effect = root.AddComponent<ProjectileDamageBuildingEffect>();
                Set(effect, "projectilePrefab", subtype == BuildingSubtype.GoblinSilo ? CreateProjectilePrefab<GoblinSiloProjectileForAttackableElements>("Goblin Silo Shell", prefabs)
                    : CreateProjectilePrefab<Projectile>("Stone", prefabs));
                Set(effect, "settings", ScriptableObject.CreateInstance<ProjectileDamageBuildingEffectSettings>());
                return effect;
        }
    }

    /// <summary>A settings asset with its particles, sounds and prefabs (the sheep) kept with the prefabs.</summary>
    private static T CreateSettings<T>(Transform prefabs) where T : ScriptableObject
    {
        T settings = ScriptableObject.CreateInstance<T>();
        Wire(settings, prefabs.gameObject, prefabs, 1);
        return settings;
    }

    /// <summary>A projectile's prefab: it flies 20 units a second.</summary>
    private static T CreateProjectilePrefab<T>(string name, Transform prefabs) where T : Projectile
    {
        T projectile = Child<T>(prefabs.gameObject, name);
        Set(projectile, "impacts", new List<ProjectileImpactSpecialFX>());
        Set(projectile, "speed", 20f);
        return projectile;
    }

    /// <summary>
    /// A troop's prefab: the behaviour on the root, and the model it makes, with the troop's
    /// type and levels in its general data (a ranged troop's, with its range, for the rifleman),
    /// its nav agent (an air elemental's character controller too) and its animation, whose attack
    /// clip calls DoDamage halfway. A treant or a yeti holds its own attack (the yeti's with its
    /// health band); the earth elemental spawns three small ones.
    /// </summary>
    private static GroundTroopAtEnemyKingdom CreateTroopPrefab(TroopSubtype subtype, Type behaviour, Transform prefabs)
    {
        GameObject model = new GameObject(subtype + " Model");
        model.transform.parent = prefabs;
        TroopGeneralData generalData = (TroopGeneralData)model.AddComponent(subtype == TroopSubtype.DwarvenRifleman ? typeof(RangedTroopGeneralData) : typeof(TroopGeneralData));
        FillSerializedDefaults(generalData, 0);
        Set(generalData, "subtype", subtype);
        Set(generalData, "levels", new List<AttackerTroopGeneralDataPerLevel> { new AttackerTroopGeneralDataPerLevel() });
        model.AddComponent<NavMeshAgent>();
        if (behaviour == typeof(AirElementalAtEnemyKingdom))
        {
            model.AddComponent<CharacterController>();
        }
        GameObject animated = Child<Transform>(model, subtype + " Animation").gameObject;
        Animation animation = animated.AddComponent<Animation>();
        animated.AddComponent<AnimEventPlayer>();

        GameObject root = new GameObject(subtype.ToString());
        root.transform.parent = prefabs;
        GroundTroopAtEnemyKingdom troop = (GroundTroopAtEnemyKingdom)root.AddComponent(behaviour);
        FillSerializedDefaults(troop, 0);
        if (MeleeAttacks.ContainsKey(subtype))
        {
            MeleeAttackTroopAbility attack = (MeleeAttackTroopAbility)Activator.CreateInstance(MeleeAttacks[subtype]);
            FillSerializedDefaults(attack, 0);
            Set(troop, "attackAbility", attack);
        }
        if (subtype == TroopSubtype.Yeti)
        {
            YetiAttackParams band = new YetiAttackParams();
            Set(band, "healthPctRange", new IntRange(0, 100));
            Set(band, "damageMultiplier", 1f);
            YetiAttackAbilitySettings yetiSettings = ScriptableObject.CreateInstance<YetiAttackAbilitySettings>();
            Set(yetiSettings, "parameters", new List<YetiAttackParams> { band });
            Set(troop.ActiveAbility, "abilitySettings", yetiSettings);
        }
        if (subtype == TroopSubtype.EarthElemental)
        {
            object spawner = Get<object>(troop, "smallElementalSpawner");
            Set(spawner, "relativeSpawnPositions", new List<Vector3> { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) });
            Set(spawner, "prefab", CreateTroopPrefab(TroopSubtype.SmallEarthElemental, typeof(SimpleMeleeTroopAtEnemyKingdom), prefabs));
        }
        Set(Get<TroopAssetsInstance>(troop, "assetsInstance"), "assetsPrefab", generalData);
        ParticleAndSoundReferencesForTroop media = ScriptableObject.CreateInstance<ParticleAndSoundReferencesForTroop>();
        object particles = Get<object>(media, "particles");
        foreach (string field in new[] { "healParticlesPrefab", "slowDownParticlePrefab", "deathParticlePrefab" })
        {
            Set(particles, field, Child<ParticleSystem>(prefabs.gameObject, subtype + " " + field));
        }
        Set(Get<BasicParticlesAndSoundsForGroundTroops>(troop, "media"), "settings", media);
        Wire(troop, root, prefabs, 1);
        AnimationClip attackClip = new AnimationClip();
        attackClip.name = troop.ActiveAbility.AnimName;
        attackClip.AddEvent(new AnimationEvent { functionName = "DoDamage", time = attackClip.length / 2 });
        animation.AddClip(attackClip, attackClip.name);
        return troop;
    }

    /// <summary>
    /// The content of the raid window (its prefab in the kingdom's interface, My Kingdom's or a
    /// tutorial kingdom's, saved hidden): the raid on another player with its find-match button,
    /// and the campaign's map, a button for each level in a scroll list, with the level's panel and
    /// its play button.
    /// </summary>
    private static void AddRaidWindowContent()
    {
        LocatorForUIBase locator = Get<LocatorForUIBase>(UnityEngine.Object.FindObjectOfType<DragonUIForMyKingdomBase>(), "serviceLocator");
        UIGoToRaidWindow window = Get<UIGoToRaidWindow>(locator, "GoToRaidWindow");
        window.gameObject.SetActive(false);
        CreateWired(typeof(UIRaidPvP), "Raid PvP", window.transform, null);
        GameObject map = new GameObject("Singleplayer Map");
        map.transform.parent = window.transform;
        UIScrollList list = Child<UIScrollList>(map, "Map List");
        List<GameObject> items = new List<GameObject>();
        for (int level = 1; level < StoryModeFamilies.Count; level++)
        {
            GameObject item = Child<UIListItemContainer>(list.gameObject, "Level " + level + " Item").gameObject;
            UIMapButton button = (UIMapButton)CreateWired(typeof(UIMapButton), "Level " + level + " Button", item.transform, null);
            Set(button.MapInformation, "levelNumber", level);
            button.MapInformation.resources = new List<ResourceAmount>();
            items.Add(item);
        }
        list.sceneItems = items.ToArray();
        UIMapInformation information = (UIMapInformation)CreateWired(typeof(UIMapInformation), "Map Information", map.transform, null);
        UISingleplayerMapManager manager = map.AddComponent<UISingleplayerMapManager>();
        Set(manager, "mapList", list);
        Set(manager, "mapInformation", information);
    }
}
