using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The objects of a raid that the rules' tests (RaidRulesTests) build around a raid's scripts. The
// raid and the campaign themselves are played from the start in RaidFlowTests.

/// <summary>
/// The objects of a raid, as the game's scenes hold them, with their serialized fields set as the
/// inspector would.
/// </summary>
internal static class Raid
{
    /// <summary>
    /// The server finds the player closest in honor: for Morwen, Sir Aldric, whose kingdom has
    /// walls and a defence.
    /// </summary>
    public const string ATTACKER = "morwen";
    public const string ENEMY = "aldric";

    /// <summary>
    /// The objects that live through every scene, and the attacker's session started with the
    /// server (it brings the game data, such as the buildings' hit points).
    /// </summary>
    public static SessionStartService StartSession(GameHost host, string userId)
    {
        NonGameplaySceneNames sceneNames = new NonGameplaySceneNames();
        Set(sceneNames, "names", Enum.GetValues(typeof(DragonFamily)).Cast<DragonFamily>()
            .Select(family => new NonGameplaySceneNamePerFamily { family = family, name = family + " Kingdom" }).ToList());
        GameObject globals = new GameObject("Globals");
        globals.SetActive(false);
        globals.AddComponent<DragonGlobalParams>();
        DragonLevelLoader loader = globals.AddComponent<DragonLevelLoader>();
        Set(loader, "debugTroopsForRaid", new List<DebugTroopDefinition>());
        Set(loader, "debugDragonsForRaid", new List<DragonAtEnemyKingdomLoadingData>());
        Set(loader, "familiesForStoryModeLevels", new List<DragonFamily>());
        Set(loader, "nonGameplaySceneNames", sceneNames);
        globals.AddComponent<DragonSessionInformation>();
        globals.AddComponent<RalratiaManager>();
        // The default data of a building the server sends none for (the dragon den).
        ResourceContainerDataContainer defaultContainer = new ResourceContainerDataContainer();
        Set(defaultContainer, "storedResourceTypes", new List<ResourceType>());
        Set(globals.AddComponent<MainConfig>(), "defaultBuildingData", new DefaultBuildingData { resourceContainerBuilding = defaultContainer });
        globals.SetActive(true);
        DragonSessionInformation.Instance.SetUserId(userId);

        SessionStartService session = new SessionStartService();
        bool done = false;
        session.SucceededEvent += s => done = true;
        session.StartService(loader, new Hashtable { { "locale", "English" } }, false);
        host.RunUntil(() => done, 300);
        return session;
    }

    /// <summary>
    /// The opponent is fetched as the raid's search scene does, into the loader's raid data.
    /// </summary>
    public static void FetchEnemy(GameHost host)
    {
        EngineHost.RegisterScene("Loading Screen", () => { });
        new GameObject("Get Enemy Kingdom").AddComponent<GetEnemyKingdomScreen>();
        host.RunUntil(() => LevelLoader.Instance.DataForRaid.townLoadingData != null, 300);
    }

    /// <summary>
    /// The enemy's whole town, loaded into a PVP scene.
    /// </summary>
    public static PVPKingdomManager LoadEnemyTown(GameHost host)
    {
        StartSession(host, ATTACKER);
        FetchEnemy(host);
        PVPKingdomManager manager = CreatePvpScene();
        LoadTown(manager);
        return manager;
    }

    /// <summary>
    /// The scene of a raid on a player: its grid, its settings, its transaction manager and
    /// reporter, where its replay is kept, its common assets (eggs) and its manager. The
    /// manager's own load of the whole town is left out (it is switched off once awake); the
    /// tests load the buildings they need.
    /// </summary>
    public static PVPKingdomManager CreatePvpScene()
    {
        new GameObject("Scenery").AddComponent<DragonLevelAttributes>();
        GameObject scene = new GameObject("PVP Kingdom");
        scene.SetActive(false);
        scene.AddComponent<EnemyTownManagerSettings>();
        scene.AddComponent<TransactionManagerAtPVP>();
        scene.AddComponent<TransactionAtPVP>();
        scene.AddComponent<ReplaysPersistanceManager>();
        scene.AddComponent<DragonCommonLevelAssetManager>();
        PVPKingdomManager manager = scene.AddComponent<PVPKingdomManager>();
        scene.SetActive(true);
        manager.enabled = false;
        return manager;
    }

    /// <summary>
    /// The buildings of the raid's town (the given ones, or all), loaded by the town loader as the
    /// manager's load does: from prefabs of its originals, a root with the behaviour and a child
    /// with the info and the model. What troops take each for follows its use.
    /// </summary>
    public static List<AttackableBuildingBase> LoadTown(EnemyKingdomManager manager, params string[] ids)
    {
        List<BuildingLoadingData> buildings = LevelLoader.Instance.DataForRaid.townLoadingData.BuildingsData
            .Where(b => ids.Length == 0 || ids.Contains(b.id)).ToList();
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        List<GameObject> originals = new List<GameObject>();
        foreach (BuildingSubtype subtype in buildings.Select(b => (BuildingSubtype)b.SubtypeAsInt).Distinct())
        {
            originals.Add(MakeBuildingPrefab(prefabs, subtype));
        }
        Set(manager.OriginalBuidings, "buildings", originals);

        TownLoader loader = new TownLoader(manager.OnBuildingCreated, manager.OnBuildingUnderConstructionCreated, manager.OnObstacleCreated, manager.OnDecorationCreated);
        return buildings.Select(data => (AttackableBuildingBase)loader.LoadBuilding(data).ElementBehaviour).ToList();
    }

    private static GameObject MakeBuildingPrefab(GameObject prefabs, BuildingSubtype subtype)
    {
        bool holdsResources = subtype <= BuildingSubtype.BrightsteelDepot;
        bool armed = subtype == BuildingSubtype.Drakecapult;
        bool nest = subtype == BuildingSubtype.DragonNest;
        Type behaviour = subtype == BuildingSubtype.Castle ? typeof(AttackableCastle) : holdsResources ? typeof(DragonAttackableResourceBuilding)
            : armed ? typeof(AttackableGenericDamageProducerBuilding) : nest ? typeof(AttackableDragonNest) : typeof(AttackableGenericBuilding);
        BuildingType type = holdsResources ? BuildingType.Generator : subtype == BuildingSubtype.Wall ? BuildingType.Wall
            : subtype >= BuildingSubtype.Drakecapult ? BuildingType.Defensive : BuildingType.RESEARCH_BUILDING;

        GameObject root = new GameObject(subtype.ToString());
        root.transform.parent = prefabs.transform;
        Component building = root.AddComponent(behaviour);
        Set(building, armed || nest ? "subType" : "subtype", subtype);
        if (nest)
        {
            // The nest's roll for its egg always comes out 0, under any level's odds.
            Set(building, "maxStealEggProbability", 1);
        }
        GameObject infoObject = new GameObject(subtype + " info");
        infoObject.transform.parent = root.transform;
        BasicBuildingInfo info = subtype == BuildingSubtype.Castle ? infoObject.AddComponent<CastleBasicInfo>()
            : armed ? infoObject.AddComponent<DragonBasicDamageProducerBuildingInfo>() : infoObject.AddComponent<DragonGenericBuildingInfo>();
        if (!(info is CastleBasicInfo))
        {
            Set(info, "subType", subtype);
        }
        Set(info, "buildingTypeForEnemyKingdom", type);
        GameObject model = new GameObject(subtype + " model");
        model.transform.parent = infoObject.transform;
        Set(info, "normalModel", model);
        if (armed)
        {
            Arm(root, info, prefabs);
        }
        return root;
    }

    /// <summary>
    /// The drakecapult fires back: it locks on the first troop in its range and throws a stone
    /// at it, 40 damage a second.
    /// </summary>
    private static void Arm(GameObject root, BasicBuildingInfo info, GameObject prefabs)
    {
        Set(info, "inflictedDamagePerSecond", 40);
        GameObject selector = new GameObject("Target selector");
        selector.transform.parent = root.transform;
        selector.AddComponent<FirstFoundTargetSelectorForBuildings>();
        ProjectileDamageBuildingEffect effect = root.AddComponent<ProjectileDamageBuildingEffect>();
        Set(effect, "projectilePrefab", CreateProjectile("Stone"));
        Set(effect, "settings", ScriptableObject.CreateInstance<ProjectileDamageBuildingEffectSettings>());
        BasicBehaviorForDamageProducerBuilding behavior = new BasicBehaviorForDamageProducerBuilding();
        Set(behavior, "rotableSection", new DefensiveBuildingRotableSection());
        Set(behavior, "skinnedAnimation", new ArmedBuildingSkinnedAnimation());
        Set(behavior, "effect", effect);
        Set(root.GetComponent<AttackableGenericDamageProducerBuilding>(), "basicBehavior", behavior);
    }

    /// <summary>
    /// The prefab of a projectile that flies 20 units a second, with no impact effects.
    /// </summary>
    public static Projectile CreateProjectile(string name)
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject projectileObject = new GameObject(name);
        projectileObject.transform.parent = prefabs.transform;
        Projectile projectile = projectileObject.AddComponent<Projectile>();
        Set(projectile, "impacts", new List<ProjectileImpactSpecialFX>());
        Set(projectile, "speed", 20f);
        return projectile;
    }

    /// <summary>
    /// A campaign level's scene: the raid's settings, the transactions of a single player level
    /// and their manager, a castle placed by the level's edition holding the lumber given, and the
    /// level's manager.
    /// </summary>
    public static EnemyKingdomManager CreateCampaignLevel(int levelNumber, int lumber)
    {
        DragonResourceAmount stored = new DragonResourceAmount();
        Set(stored, "type", ResourceType.Lumber);
        stored.amount = lumber;
        DragonResourceAmountList storedList = new DragonResourceAmountList();
        storedList.list.Add(stored);
        ResourceBuildingLoadingData castleData = new ResourceBuildingLoadingData();
        Set(castleData, "subtype", BuildingSubtype.Castle);
        Set(castleData, "level", 1);
        Set(castleData, "containedResources", storedList);
        GameObject castleMarker = new GameObject("Castle marker");
        castleMarker.SetActive(false);
        Set(castleMarker.AddComponent<ResourceLevelEditionBuilding>(), "buildingData", castleData);
        castleMarker.transform.position = new Vector3(30, 0, 30);
        castleMarker.SetActive(true);

        GameObject scene = new GameObject("Level " + levelNumber);
        scene.SetActive(false);
        scene.AddComponent<EnemyTownManagerSettings>();
        scene.AddComponent<DefaultTransactionManager>();
        scene.AddComponent<TransactionAtSinglePlayer>();
        EnemyKingdomManager manager = scene.AddComponent<EnemyKingdomManager>();
        Set(manager, "singlePlayerLevel", levelNumber);
        TroopAssetsAtEnemyKingdomSettings troopSettings = ScriptableObject.CreateInstance<TroopAssetsAtEnemyKingdomSettings>();
        Set(troopSettings, "troopPrefabs", new List<GroundTroopAtEnemyKingdom>());
        Set(manager.TroopAssets, "settings", troopSettings);
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        Set(manager.OriginalBuidings, "buildings", new List<GameObject> { MakeBuildingPrefab(prefabs, BuildingSubtype.Castle) });
        scene.SetActive(true);
        return manager;
    }

    /// <summary>
    /// A pikeman spawned at the position: its model (with its nav agent, animation and the level's
    /// stats) and its behaviour.
    /// </summary>
    public static SimpleMeleeTroopAtEnemyKingdom CreateTroop(Vector3 position, int damagePerAttack)
    {
        AttackerTroopGeneralDataPerLevel level = new AttackerTroopGeneralDataPerLevel();
        Set(level, "damagePerAttack", damagePerAttack);
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject modelPrefab = new GameObject("Pikeman model");
        modelPrefab.transform.parent = prefabs.transform;
        TroopGeneralData generalData = modelPrefab.AddComponent<TroopGeneralData>();
        Set(generalData, "subtype", TroopSubtype.Pikeman);
        Set(generalData, "levels", new List<AttackerTroopGeneralDataPerLevel> { level });
        modelPrefab.AddComponent<NavMeshAgent>();
        GameObject animated = new GameObject("Pikeman animation");
        animated.transform.parent = modelPrefab.transform;
        animated.AddComponent<Animation>();
        animated.AddComponent<AnimEventPlayer>();

        TroopAssetsInstance assets = new TroopAssetsInstance();
        Set(assets, "assetsPrefab", generalData);
        BasicParticlesAndSoundsForGroundTroops media = new BasicParticlesAndSoundsForGroundTroops();
        Set(media, "settings", ScriptableObject.CreateInstance<ParticleAndSoundReferencesForTroop>());
        GameObject troopObject = new GameObject("Pikeman");
        troopObject.SetActive(false);
        SimpleMeleeTroopAtEnemyKingdom troop = troopObject.AddComponent<SimpleMeleeTroopAtEnemyKingdom>();
        Set(troop, "assetsInstance", assets);
        Set(troop, "media", media);
        Set(troop.ActiveAbility, "abilitySettings", ScriptableObject.CreateInstance<TroopAbilitySettings>());
        troopObject.SetActive(true);

        GroundTroopAtEnemyKingdomLoadingData data = new GroundTroopAtEnemyKingdomLoadingData(TroopSubtype.Pikeman, 1);
        data.Id = "pikeman-1";
        troop.OnLoaded(data, new GameObject("Troops").transform, position);
        return troop;
    }

    /// <summary>Sets a serialized field, as the inspector would.</summary>
    public static void Set(object target, string field, object value)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (info != null)
            {
                info.SetValue(target, value);
                return;
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
