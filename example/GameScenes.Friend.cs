// The scenes of a visit to a friend's kingdom, as Unity would build them from their files: the
// search screen that fetches the friend's kingdom, and the friend's kingdom with its prefabs and
// interface. Nothing here runs game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    public const string GetFriendKingdom = "Get Friend Kingdom";
    public const string FriendKingdom = "Friend Kingdom";

    private static void RegisterFriendScenes()
    {
        EngineHost.RegisterScene(GetFriendKingdom, CreateGetFriendKingdomScene);
        EngineHost.RegisterScene(FriendKingdom, CreateFriendKingdomScene);
    }

    /// <summary>The search screen: it fetches the friend's kingdom as it starts.</summary>
    private static void CreateGetFriendKingdomScene()
    {
        Create<GetFriendKingdomScreen>("GetFriendKingdomScreen");
    }

    /// <summary>
    /// The scripts of a friend's kingdom: its manager with the friendly building, scaffolding, rock,
    /// creature and troop prefabs it instantiates, the scene's templates, and the visit's interface
    /// with its HUD.
    /// </summary>
    private static void CreateFriendKingdomScene()
    {
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        List<GameObject> buildings = new List<GameObject>();
        foreach (KeyValuePair<BuildingSubtype, (Type Behaviour, Type Info)> pair in Buildings)
        {
            buildings.Add(CreateBuildingPrefab(pair.Key, FriendlyBehaviour(pair.Key, pair.Value.Info), pair.Value.Info, prefabs));
        }
        List<TroopAtTownBase> troops = new List<TroopAtTownBase>();
        foreach (TroopSubtype subtype in Enum.GetValues(typeof(TroopSubtype)))
        {
            if (subtype != TroopSubtype.Invalid)
            {
                TroopAtTownBase troop = (TroopAtTownBase)CreateWired(typeof(TroopAtTownBase), subtype.ToString(), prefabs, prefabs);
                Set(troop, "subtype", (int)subtype);
                troops.Add(troop);
            }
        }
        CreateWired(typeof(DragonCommonLevelAssetManager), "Common Level Assets", null, prefabs);
        Component ui = CreateWired(typeof(DragonUIForFriendKingdom), "UI Friend Kingdom", null, prefabs);
        CreateWired(typeof(HudVisitTown), "Hud Visit Town", ui.transform, prefabs);
        TownManager manager = CreateTownManager(typeof(FriendKingdomManager), "FriendKingdomManager", buildings);
        CreateSiteAndRockPrefabs(manager, typeof(DragonFriendlyBuildingUnderConstruction), null, prefabs);
        Component creature = CreateWired(typeof(MovingObstacleAtFriendKingdom), "Creature", prefabs, prefabs);
        Set(creature, "subtype", ObstacleSubtype.Undefined);
        Set(manager, "movingObstaclePrefabs", new List<MovingObstacleAtFriendTownBase> { (MovingObstacleAtFriendTownBase)creature });
        Set(manager, "troopPrefabs", troops);
        Wire(manager, manager.gameObject, prefabs, 0);
        manager.gameObject.SetActive(true);
    }

    /// <summary>The behaviour a friend's building has: a look-only one of its kind.</summary>
    private static Type FriendlyBehaviour(BuildingSubtype subtype, Type info)
    {
        if (subtype == BuildingSubtype.Wall)
        {
            return typeof(FriendlyWall);
        }
        if (subtype == BuildingSubtype.DragonNest)
        {
            return typeof(FriendlyNest);
        }
        return typeof(BasicDefensiveBuildingInfo).IsAssignableFrom(info) ? typeof(FriendlyDefensiveBuilding) : typeof(FriendlyGenericBuilding);
    }
}
