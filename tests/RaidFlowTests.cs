using System;
using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// A raid from My Kingdom's attack button with its replay, and a level of
// the campaign from the map, from the first scene through the scenes example/ registers.
public class RaidFlowTests
{
    private const float Frame = 1f / 30f;
    private const int RaidStart = 28;
    private const int StarWon = 23;
    private const int ReplayId = 49;
    private const int StealEgg = 36;
    private const int SinglePlayerStart = 42;

    /// <summary>
    /// Sir Aldric raids Morwen, who keeps an egg in her nest: a pikeman is refused on the castle's
    /// tile and placed before the drakecapult, which fires back, and a rifleman fires at it from
    /// its range, and a treant of his army strikes too: the troops damage it before any dragon is
    /// placed; the ridden drake burns the nest and the chalet, takes some of the castle's
    /// resources, casts its spell and is steered with the keyboard, then, left to itself, burns
    /// the drakecapult until the retreat, after which nothing burns; the results show the star and
    /// the loot as the raid's end left it. Back home the server has moved that loot and the egg
    /// and keeps the replay, with the drake's fire breath, which is fetched and played back with
    /// the troops, the attacker's name and the stolen lumber on its HUD; a second raid, on another
    /// opponent, reaches the server too.
    /// </summary>
    [Fact]
    public void RaidFromTheAttackButtonIsReportedReplayedAndFollowedByASecondRaid()
    {
        using var host = new GameHost();
        JsonObject morwen;
        lock (host.Server.State.Lock)
        {
            morwen = host.Server.State.FindUser("morwen");
            JsonObject kingdom = Json.GetObject(morwen, "kingdom");
            JsonObject nest = Building("morwen-dragonNest-0000a1", "DragonNest", 15, 21);
            nest["egg"] = new JsonObject { ["originalOwnerId"] = "morwen", ["type"] = "Common" };
            kingdom["resourceContainerBuildingsData"] = new JsonArray(Building("morwen-castle", "Castle", 13, 21));
            kingdom["resourceProducerBuildingsData"] = new JsonArray();
            kingdom["dragonNestsData"] = new JsonArray(nest);
            kingdom["armyBuildingsData"] = new JsonArray();
            kingdom["commonBuildingsData"] = new JsonArray(Building("morwen-gnomeChalet1", "GnomeChalet", 16, 21), Building("morwen-drakecapult1", "Drakecapult", 3, 3));
            Json.GetArray(Json.GetObject(host.Server.State.GameData, "buildingsData"), "dragonNest")[0]["stats"][0]["eggStealProbability0to100"] = 100;
            Json.GetArray(host.Server.State.FindUser("aldric"), "troops").Add(new JsonObject { ["subtype"] = "Treant", ["amount"] = 1 });
        }
        int morwenLumber = Json.GetInt(Json.GetObject(morwen, "resources"), "Lumber");
        Resources.Load<AmazonSettings>("AmazonSettings").BucketUrl = host.Server.Domain + "/replays/download/";
        StartFlowTests.PlayToMyKingdom(host, "aldric");

        PVPKingdomManager raid = FindMatch(host);
        Assert.Equal("morwen", LevelLoader.Instance.DataForRaid.enemyUserData.UserID);
        Assert.Equal("Morwen", GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectOfType<HudOpponentName>(), "opponentName").Text);
        GameObject[] stars = GameScenes.Get<GameObject[]>(UnityEngine.Object.FindObjectOfType<UIIngameRaidResultStars>(), "stars");
        Assert.Equal(0, stars.Count(star => star.activeSelf));
        SpawnableUnitInfo pikemen = PressUnit<UIHudTroopUnit>("UnitTroop-Pikeman");
        Tap(new Vector3(63, 0, 39));
        Assert.Equal(12, pikemen.AvailableUnitCount);
        Tap(new Vector3(18, 0, 9));
        Assert.Equal(11, pikemen.AvailableUnitCount);
        TroopAtEnemyTown pikeman = UnityEngine.Object.FindObjectOfType<TroopAtEnemyTown>();
        host.RunUntil(() => pikeman.Health < pikeman.MaxHealth, 100);
        AttackableElement drakecapult = Target(raid, "morwen-drakecapult1");
        PressUnit<UIHudTroopUnit>("UnitTroop-DwarvenRifleman");
        Tap(new Vector3(9, 0, 30));
        GroundTroopAtEnemyKingdom rifleman = UnityEngine.Object.FindObjectOfType<DwarvenRiflemanAtEnemyKingdom>();
        host.RunUntil(() => rifleman.ActiveAbility.IsPerformingAbilityNow && rifleman.ActiveAbility.CurrentTarget == drakecapult, 100);
        host.RunUntil(() => drakecapult.Health < drakecapult.MaxHealth, 100);
        PressUnit<UIHudTroopUnit>("UnitTroop-Treant");
        Tap(new Vector3(18, 0, 15));
        TreantAttackAbility treantAttack = (TreantAttackAbility)UnityEngine.Object.FindObjectsOfType<SimpleMeleeTroopAtEnemyKingdom>().Single(t => t.SubtypeEnum == TroopSubtype.Treant).ActiveAbility;
        bool treantHit = false;
        treantAttack.Attacked += target => treantHit = true;
        host.RunUntil(() => treantHit, 200);
        int damagedByTroops = drakecapult.Health;

        DragonAtEnemyKingdom dragon = DeployAndRideDrake(host, raid, new Vector3(63, 0, 27));
        AttackableElement chalet = Target(raid, "morwen-gnomeChalet1");
        BreatheFireUntil(dragon, () => chalet.IsDead);
        Assert.Equal(1, stars.Count(star => star.activeSelf));
        Assert.True(Target(raid, "morwen-dragonNest-0000a1").IsDead);
        AttackableElement castle = Target(raid, "morwen-castle");
        BreatheFireUntil(dragon, () => castle.Health < castle.MaxHealth);
        int stolenLumber = raid.RaidResources.GetStolenAmount((int)ResourceType.Lumber);
        Assert.True(stolenLumber > 0);
        PressKey(KeyCode.Alpha2);
        host.RunUntil(() => dragon.SkillsForHUD.SpellCooldownInfo.CooldownTimeLeft > 0, 100);
        Vector3 before = dragon.Position;
        Input.PressKey(KeyCode.UpArrow);
        host.RunUntil(() => Vector3.Distance(before, dragon.Position) > 3, 100);
        Input.ReleaseKey(KeyCode.UpArrow);
        // The raid camera follows the ridden dragon.
        DragonRaidingBehaviour raiding = GameScenes.Get<DragonRaidingBehaviour>(EnemyKingdomCameraBehavioursController.Instance, "raiding");
        Assert.True(Vector3.Distance(Camera.main.transform.position, raiding.DesiredParams.position) < 2f);

        HudPVPKingdom hud = UnityEngine.Object.FindObjectOfType<HudPVPKingdom>();
        GameScenes.Get<UIButtonBase>(hud, "buttonGoBack").Press();
        EngineHost.Step(Frame);
        host.RunUntil(() => drakecapult.Health < damagedByTroops, 900);
        Retreat(hud);
        int drakecapultHealth = drakecapult.Health;
        stolenLumber = raid.RaidResources.GetStolenAmount((int)ResourceType.Lumber);
        UILootChest chest = UnityEngine.Object.FindObjectOfType<UILootChest>();
        for (int frame = 0; frame < 60; frame++)
        {
            // The player looks at the chest for two seconds.
            EngineHost.Step(Frame);
        }
        Assert.Equal(drakecapultHealth, drakecapult.Health);
        GameScenes.Get<UIButtonBase>(chest.GetComponentInChildren<UIOverlay>(), "pressBlocker").Press();
        EngineHost.Step(Frame);
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UILootController>(chest, "lootController"), "continueButton").Press();
        UIRaidResultsScreen results = UnityEngine.Object.FindObjectOfType<UIRaidResultsScreen>();
        Assert.Equal(1, raid.AwardedStars);
        Assert.Equal(1, GameScenes.Get<GameObject[]>(GameScenes.Get<UIRaidResultStars>(results, "stars"), "stars").Count(star => star.activeSelf));
        Assert.Equal(stolenLumber.ToString(), GameScenes.Get<UILabel[]>(results, "stolenResourceLabels")[0].Text);
        Assert.Equal("1", GameScenes.Get<UILabel>(results, "stolenEggsLabel").Text);
        GoHome(host, GameScenes.Get<UIButtonBase>(results, "backToKingdomButton"));

        string replayId;
        lock (host.Server.State.Lock)
        {
            JsonArray log = Json.GetArray(host.Server.State.FindUser("aldric"), "transactionLog");
            Assert.Equal(morwenLumber - stolenLumber, Json.GetInt(Json.GetObject(morwen, "resources"), "Lumber"));
            Assert.False(((JsonObject)Json.GetArray(Json.GetObject(morwen, "kingdom"), "dragonNestsData")[0]).ContainsKey("egg"));
            Assert.Equal(new[] { RaidStart, StarWon, StealEgg }, log.Select(t => Json.GetInt(t, "type")).Where(type => type == RaidStart || type == StarWon || type == StealEgg));
            replayId = Json.GetString(log.Single(t => Json.GetInt(t, "type") == ReplayId), "replayId");
            Assert.NotNull(host.Server.State.FindReplay(replayId));
        }

        // The replay, as the inbox would open it: fetched, then played back at double speed.
        LevelLoader.Instance.DataForReplay.replayId = replayId;
        Application.LoadLevel(GameScenes.ReplaySearch);
        StartFlowTests.Play(host, () => ReplayKingdomManager.Instance != null && ReplayKingdomManager.Instance.State == ReplayState.Running);
        Assert.Contains(LevelLoader.Instance.DataForReplay.log.Events, e => e.EventType == ReplayEventType.FireBreath);
        EngineHost.Step(Frame);
        HudReplayTown replayHud = UnityEngine.Object.FindObjectOfType<HudReplayTown>();
        GameScenes.Get<UIButtonBase>(replayHud, "fastForwardButton").Press();
        Assert.Equal("Sir Aldric", GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectOfType<HudReplayAttackerName>(), "userName").Text);
        UILabel stolenLumberLabel = GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectsOfType<HudReplayStolenResourceIndicator>().Single(i => GameScenes.Get<int>(i, "resourceType") == (int)ResourceType.Lumber), "label");
        host.RunUntil(() => stolenLumberLabel.Text == stolenLumber.ToString(), 3000);
        host.RunUntil(() => ReplayKingdomManager.Instance.State == ReplayState.Finished, 3000);
        Assert.Equal(1, ReplayKingdomManager.Instance.AwardedStars);
        Assert.Equal(stolenLumber, ReplayKingdomManager.Instance.RaidResources.GetStolenAmount((int)ResourceType.Lumber));
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<DragonAtReplayKingdom>());
        // The raid's pikeman, rifleman and treant came in; the pikeman walked off and took its recorded hits.
        TroopAtReplayKingdom[] replayedTroops = UnityEngine.Object.FindObjectsOfType<TroopAtReplayKingdom>();
        Assert.Equal(new[] { (int)TroopSubtype.Pikeman, (int)TroopSubtype.DwarvenRifleman, (int)TroopSubtype.Treant }, replayedTroops.Select(t => t.Subtype).OrderBy(s => s));
        TroopAtReplayKingdom replayedPikeman = replayedTroops.Single(t => t.Subtype == (int)TroopSubtype.Pikeman);
        Assert.True(replayedPikeman.Health < replayedPikeman.MaxHealth && Vector3.Distance(new Vector3(18, 0, 9), replayedPikeman.Position) > 3);
        GoHome(host, GameScenes.Get<UIButtonBase>(replayHud, "backButton"));

        // A second raid finds another opponent; its start reaches the server.
        raid = FindMatch(host);
        Assert.Equal("torvald", LevelLoader.Instance.DataForRaid.enemyUserData.UserID);
        PressUnit<UIHudTroopUnit>("UnitTroop-Pikeman");
        Tap(new Vector3(9, 0, 9));
        Retreat(UnityEngine.Object.FindObjectOfType<HudPVPKingdom>());
        GoHome(host, GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UIRaidResultsScreen>(), "backToKingdomButton"));
        lock (host.Server.State.Lock)
        {
            Assert.Equal(2, Json.GetArray(host.Server.State.FindUser("aldric"), "transactionLog").Count(t => Json.GetInt(t, "type") == RaidStart));
            Assert.Contains(Json.GetArray(host.Server.State.FindUser("torvald"), "pendingInbox"), message => Json.GetString(message, "attackerId") == "aldric");
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The campaign's map opens from the attack button: a locked level can't be played; level 1
    /// loads with its retreat button, a troop and the ridden drake are deployed, the player
    /// retreats, and the level's start and its star reach the server.
    /// </summary>
    [Fact]
    public void CampaignLevelFromTheMapReportsItsStartAndStars()
    {
        using var host = new GameHost();
        StartFlowTests.PlayToMyKingdom(host, "aldric");
        UIGoToRaidWindow window = OpenRaidWindow();
        UIMapButton[] levels = window.GetComponentsInChildren<UIMapButton>();
        UIMapInformation information = window.GetComponentInChildren<UIMapInformation>();
        UIButtonBase play = GameScenes.Get<UIButtonBase>(information, "okButton");
        GameScenes.Get<UIButtonBase>(levels.Single(l => l.MapInformation.LevelNumber == 2), "button").Press();
        play.Press();
        EngineHost.Step(Frame);
        Assert.NotNull(MyKingdomManager.Instance);
        GameScenes.Get<UIButtonBase>(levels.Single(l => l.MapInformation.LevelNumber == 1), "button").Press();
        play.Press();
        StartFlowTests.Play(host, () => EnemyKingdomManager.Instance != null && EnemyKingdomManager.Instance.IsTownLoaded);
        host.RunUntil(() => UIHudAttackUnitsBar.Instance != null, 10);
        EngineHost.Step(Frame);
        EnemyKingdomManager level = EnemyKingdomManager.Instance;
        Assert.Equal(GameScenes.FamilyScenes[GameScenes.StoryModeFamilies[1]], Application.loadedLevelName);
        HudSinglePlayer hud = UnityEngine.Object.FindObjectOfType<HudSinglePlayer>();
        Assert.False(GameScenes.Get<UIButtonBase>(hud, "buttonRetreat").IsHidden());

        PressUnit<UIHudTroopUnit>("UnitTroop-Pikeman");
        Tap(new Vector3(9, 0, 9));
        Assert.True(level.RaidIsRunning);
        DragonAtEnemyKingdom dragon = DeployAndRideDrake(host, level, new Vector3(57, 0, 27));
        AttackableElement chalet = (AttackableElement)level.Buildings.Single(b => b is GnomeChaletBasicInfo).ElementBehaviour;
        BreatheFireUntil(dragon, () => chalet.IsDead);
        Assert.Equal(1, level.AwardedStars);
        GameScenes.Get<UIButtonBase>(hud, "buttonGoBack").Press();
        EngineHost.Step(Frame);
        Retreat(hud);
        GoHome(host, GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UIRaidResultsScreen>(), "backToKingdomButton"));

        lock (host.Server.State.Lock)
        {
            JsonArray log = Json.GetArray(host.Server.State.FindUser("aldric"), "transactionLog");
            Assert.Equal(1, Json.GetInt(log.Single(t => Json.GetInt(t, "type") == SinglePlayerStart), "level"));
            Assert.Equal(1, log.Count(t => Json.GetInt(t, "type") == StarWon));
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Sir Aldric, with a wyvern chosen for raids, raids a new player's kingdom (a rock, a
    /// creature) grown with the shop's barrier, polymorph tower, power tower and shackle peak, an
    /// ice pillar and a building going up: the ice pillar slows the drake placed beside it, the
    /// barrier shields its neighbour from the drake, the wyvern is placed too, and the raid is
    /// played back.
    /// </summary>
    [Fact]
    public void RaidOnAGrownNewKingdomWithAWyvernIsReplayed()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            JsonObject kingdom = (JsonObject)Json.GetObject(Json.GetObject(host.Server.State.Seed, "newUser"), "kingdom").DeepClone();
            JsonArray common = Json.GetArray(kingdom, "commonBuildingsData");
            common.Add(Building("icePillar1", "IcePillar", 4, 4));
            common.Add(Building("dragonBarrier1", "DragonBarrier", 26, 26));
            common.Add(Building("polymorphTower1", "PolymorphTower", 28, 4));
            common.Add(Building("powerTower1", "PowerTower", 26, 22));
            common.Add(Building("shacklePeak1", "ShacklePeak", 4, 18));
            kingdom["elementsUnderConstructionData"] = new JsonArray(Building("breedingTunnel1", "BreedingTunnel", 4, 26));
            host.Server.State.FindUser("morwen")["kingdom"] = kingdom;
            JsonArray dragons = Json.GetArray(host.Server.State.FindUser("aldric"), "dragons");
            dragons.Single(d => Json.GetString(d, "id") == "aldric-drake-0000d2")["isSelectedForRaid"] = false;
            dragons.Single(d => Json.GetString(d, "id") == "aldric-wyvern-0000e1")["isSelectedForRaid"] = true;
        }
        Resources.Load<AmazonSettings>("AmazonSettings").BucketUrl = host.Server.Domain + "/replays/download/";
        StartFlowTests.PlayToMyKingdom(host, "aldric");

        PVPKingdomManager raid = FindMatch(host);
        Assert.NotNull(raid.SlowFindElementInfoById("rock1"));
        Assert.Single(raid.BuildingsUnderConstruction);
        PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
        Tap(new Vector3(9, 0, 21));
        DragonAtEnemyKingdom drake = UnityEngine.Object.FindObjectOfType<DragonAtEnemyKingdom>();
        host.RunUntil(() => drake.Status.MovementSpeedMultiplier < 1, 100);
        // The barrier shields the power tower beside it from the drake.
        Assert.NotEmpty(((AttackableBuildingBase)Target(raid, "powerTower1")).StatusModifierList.GetShieldsForAttacker(drake));
        PressUnit<UIHudDragonUnit>("UnitDragon-Wyvern");
        Tap(new Vector3(90, 0, 36));
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<DragonAtEnemyKingdom>(), dragon => dragon.DragonSubtype == DragonSubtype.Wyvern);
        Retreat(UnityEngine.Object.FindObjectOfType<HudPVPKingdom>());
        GoHome(host, GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UIRaidResultsScreen>(), "backToKingdomButton"));

        lock (host.Server.State.Lock)
        {
            JsonArray log = Json.GetArray(host.Server.State.FindUser("aldric"), "transactionLog");
            LevelLoader.Instance.DataForReplay.replayId = Json.GetString(log.Single(t => Json.GetInt(t, "type") == ReplayId), "replayId");
        }
        Application.LoadLevel(GameScenes.ReplaySearch);
        StartFlowTests.Play(host, () => ReplayKingdomManager.Instance != null && ReplayKingdomManager.Instance.State == ReplayState.Running);
        Assert.Single(ReplayKingdomManager.Instance.BuildingsUnderConstruction);
        host.RunUntil(() => ReplayKingdomManager.Instance.State == ReplayState.Finished, 3000);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// With 5 of the raid's 60 iron, find-match offers the rest for amber; the player buys only
    /// what is missing, and the raid starts.
    /// </summary>
    [Fact]
    public void RaidThePlayerCantFullyPayBuysOnlyTheMissingIron()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            Kingdom.User(host)["resources"]["Iron"] = 5;
        }
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);

        GameScenes.Get<UIButtonBase>(OpenRaidWindow().GetComponentInChildren<UIRaidPvP>(), "findMatchButton").Press();
        EngineHost.Step(Frame);
        GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "resourceButton").Press();
        StartFlowTests.Play(host, () => PVPKingdomManager.Instance != null && PVPKingdomManager.Instance.IsTownLoaded);
        lock (host.Server.State.Lock)
        {
            Assert.Equal(60, (int)Kingdom.User(host)["resources"]["Iron"]);
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    private static JsonObject Building(string id, string subtype, int row, int column)
    {
        return new JsonObject { ["id"] = id, ["subtype"] = subtype, ["level"] = 1, ["lowestTile"] = new JsonObject { ["row"] = row, ["column"] = column } };
    }

    private static AttackableElement Target(EnemyKingdomManager raid, string id)
    {
        return (AttackableElement)raid.Buildings.Single(b => b.ElementID == id).ElementBehaviour;
    }

    /// <summary>The HUD's attack button opens the raid window.</summary>
    private static UIGoToRaidWindow OpenRaidWindow()
    {
        GameScenes.Get<UIButtonBase>(Locator.UIForMyTown.Hud, "attackButton").Press();
        UIGoToRaidWindow window = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
        Assert.True(window.IsVisible);
        EngineHost.Step(Frame);
        return window;
    }

    /// <summary>The raid window's find-match button: the opponent's kingdom, loaded with the attack bar.</summary>
    private static PVPKingdomManager FindMatch(GameHost host)
    {
        GameScenes.Get<UIButtonBase>(OpenRaidWindow().GetComponentInChildren<UIRaidPvP>(), "findMatchButton").Press();
        StartFlowTests.Play(host, () => PVPKingdomManager.Instance != null && PVPKingdomManager.Instance.IsTownLoaded);
        host.RunUntil(() => UIHudAttackUnitsBar.Instance != null, 10);
        EngineHost.Step(Frame);
        return PVPKingdomManager.Instance;
    }

    /// <summary>The player presses a unit of the attack bar; the bar's selected unit.</summary>
    private static SpawnableUnitInfo PressUnit<T>(string name) where T : UIHudAttackUnit
    {
        T unit = UnityEngine.Object.FindObjectsOfType<T>().First(u => u.name == name);
        GameScenes.Get<UIButtonBase>(unit, "button").Press();
        return UIHudAttackUnitsBar.Instance.Selected;
    }

    /// <summary>The first drake of the bar, placed at the point and ridden (its unit pressed twice more).</summary>
    private static DragonAtEnemyKingdom DeployAndRideDrake(GameHost host, EnemyKingdomManager raid, Vector3 point)
    {
        UIButtonBase drake = GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectsOfType<UIHudDragonUnit>().First(u => u.name == "UnitDragon-Drake"), "button");
        drake.Press();
        Tap(point);
        DragonAtEnemyKingdom dragon = UnityEngine.Object.FindObjectOfType<DragonAtEnemyKingdom>();
        drake.Press();
        EngineHost.Step(Frame);
        drake.Press();
        host.RunUntil(() => raid.IsInDragonManualMode, 10);
        return dragon;
    }

    /// <summary>The player holds the fire key until the breath overheats, lets it cool, and again, until the condition holds.</summary>
    private static void BreatheFireUntil(DragonAtEnemyKingdom dragon, Func<bool> condition)
    {
        ICooldownInfo breath = dragon.SkillsForHUD.FirebreathCooldownInfo;
        for (int frames = 0; !condition(); frames++)
        {
            Assert.True(frames < 3000, "the fire never did it");
            if (breath.CooldownTimeLeft > 0)
            {
                Input.ReleaseKey(KeyCode.Alpha1);
            }
            else
            {
                Input.PressKey(KeyCode.Alpha1);
            }
            EngineHost.Step(Frame);
        }
        Input.ReleaseKey(KeyCode.Alpha1);
        EngineHost.Step(Frame);
    }

    private static void PressKey(KeyCode key)
    {
        Input.PressKey(key);
        EngineHost.Step(Frame);
        Input.ReleaseKey(key);
    }

    /// <summary>The retreat button and its confirmation.</summary>
    private static void Retreat(HudEnemyKingdom hud)
    {
        EngineHost.Step(Frame);
        GameScenes.Get<UIButtonBase>(hud, "buttonRetreat").Press();
        EngineHost.Step(Frame);
        GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "acceptButton").Press();
        EngineHost.Step(Frame);
    }

    /// <summary>The button that leads home, through a new session, to My Kingdom shown.</summary>
    private static void GoHome(GameHost host, UIButtonBase button)
    {
        EngineHost.Step(Frame);
        button.Press();
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(Frame);
    }

    /// <summary>A finger taps the screen where the raid's camera sees the point of the floor.</summary>
    private static void Tap(Vector3 floorPoint)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(floorPoint);
        Input.SetTouches(new Touch(0, new Vector2(screen.x, screen.y), TouchPhase.Began));
        EngineHost.Step(Frame);
        Input.SetTouches();
        EngineHost.Step(Frame);
        EngineHost.Step(Frame);
    }
}
