using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The rules a raid rests on: damage and healing, the targets troops pick, what a hit building
// gives up, and the stars and honor a raid wins.
public class RaidRulesTests
{
    [Fact]
    public void DamageIsMultipliedAndCappedAndHealingStopsAtFullHealthAndAtDeath()
    {
        using var host = new GameHost();
        Raid.StartSession(host, Raid.ATTACKER);
        Raid.CreatePvpScene();
        SimpleMeleeTroopAtEnemyKingdom troop = Raid.CreateTroop(Vector3.zero, 10);
        Assert.Equal(100, troop.Health);

        // A modifier makes every hit stronger while it lasts.
        troop.AddReceivedDamageModifier(new ReceivedDamageModifier(1.5f, 1f));
        troop.TakeDamage(10, null);
        Assert.Equal(85, troop.Health);
        host.RunUntil(() => troop.ReceivedDamageMultiplier == 1f, 60);
        troop.TakeDamage(10, null);
        Assert.Equal(75, troop.Health);

        // Healing stops at full health.
        troop.RecoverHealth(50);
        Assert.Equal(100, troop.Health);
        troop.RecoverHealthPct(5);
        Assert.Equal(100, troop.Health);

        // A killing hit takes only what is left; the dead take no more and can't be healed.
        troop.TakeDamage(250, null);
        Assert.True(troop.IsDead);
        Assert.Equal(0, troop.Health);
        troop.RecoverHealth(50);
        Assert.Equal(0, troop.Health);
    }

    /// <summary>
    /// The drakecapult locks on a troop in its range and throws a stone a second, 40 damage each,
    /// until the troop dies.
    /// </summary>
    [Fact]
    public void ADefenceFiresBackAtATroopInItsRangeUntilTheTroopDies()
    {
        using var host = new GameHost();
        PVPKingdomManager manager = Raid.LoadEnemyTown(host);
        AttackableElement drakecapult = Find(manager, "aldric-drakecapult1");
        SimpleMeleeTroopAtEnemyKingdom troop = Raid.CreateTroop(drakecapult.Position + new Vector3(4, 0, 0), 1);

        host.RunUntil(() => troop.Health < troop.MaxHealth, 100);
        Assert.Equal(60, troop.Health);
        host.RunUntil(() => troop.IsDead, 200);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// A dragon deployed before a campaign level's castle and ridden by the player aims at it; the
    /// spell button casts its spell: a Rockwing's boulder hits for the spell's magnitude.
    /// </summary>
    [Fact]
    public void ADragonsSpellHitsTheBuildingItTargetsForTheSpellsMagnitude()
    {
        using var host = new GameHost();
        Raid.StartSession(host, Raid.ATTACKER);
        new GameObject("Scenery").AddComponent<DragonLevelAttributes>();
        EnemyKingdomManager manager = Raid.CreateCampaignLevel(1, 0);
        host.RunUntil(() => manager.RaidIsRunning, 100);
        AttackableElement castle = Targets(manager).First();
        RockwingSpell spell = new GameObject("Spell").AddComponent<RockwingSpell>();
        Raid.Set(spell, "projectilePrefab", Raid.CreateProjectile("Boulder"));
        DragonAtEnemyKingdom dragon = SettingsAndPlatformTests.MakeDragon(spell, castle.Position - new Vector3(0, 0, 18));
        SetSpellMagnitude(dragon, 150);
        manager.SelectDragon(dragon);
        manager.TryEnterDragonManualMode();
        host.RunUntil(() => dragon.CurrentTarget == castle, 10);
        dragon.TryToStartManualAttack(DragonSkillType.Spell);
        host.RunUntil(() => castle.Health < castle.MaxHealth, 100);
        Assert.Equal(castle.MaxHealth - 150, castle.Health);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(BuildingType.Generator, false, null, "aldric-lumberDepot1")]
    [InlineData(BuildingType.Generator, false, "aldric-lumberDepot1", "aldric-castle")]
    [InlineData(BuildingType.Wall, false, null, "aldric-drakecapult1")]
    [InlineData(BuildingType.Wall, true, null, null)]
    public void TroopsTargetTheClosestLivingBuildingOfTheirTypeAndNeverWalls(BuildingType preferred, bool onlyPreferred, string destroyed, string expected)
    {
        using var host = new GameHost();
        PVPKingdomManager manager = Raid.LoadEnemyTown(host);
        AttackableElement wall = Find(manager, "aldric-wall1");
        if (destroyed != null)
        {
            AttackableElement building = Find(manager, destroyed);
            building.TakeDamage(building.MaxHealth, null);
        }

        AttackableElement target = manager.Targets.GetTargetBuildingForTroop(preferred, wall.Position, onlyPreferred);

        Assert.Equal(expected, target == null ? null : target.ID);
    }

    [Fact]
    public void AHitBuildingGivesUpTheShareOfItsResourcesItsLostHealthStandsFor()
    {
        using var host = new GameHost();
        PVPKingdomManager manager = Raid.LoadEnemyTown(host);
        AttackableElement castle = Find(manager, "aldric-castle");
        int lumber = manager.RaidResources.GetAvailableAmount((int)ResourceType.Lumber);
        Assert.Equal(4200, lumber);

        castle.TakeDamage(castle.MaxHealth * 4 / 10, null);
        Assert.Equal(1680, manager.RaidResources.GetStolenAmount((int)ResourceType.Lumber));
        castle.TakeDamage(castle.MaxHealth / 10, null);
        Assert.Equal(2100, manager.RaidResources.GetStolenAmount((int)ResourceType.Lumber));
        Assert.Equal(2100, manager.RaidResources.GetAvailableAmount((int)ResourceType.Lumber));
        castle.TakeDamage(castle.MaxHealth, null);
        Assert.Equal(lumber, manager.RaidResources.GetStolenAmount((int)ResourceType.Lumber));
        Assert.Equal(0, manager.RaidResources.GetAvailableAmount((int)ResourceType.Lumber));
    }

    /// <summary>
    /// Against Sir Aldric the raid can win 19 honor and lose 1: a star for the castle, one for half
    /// the town, one for all of it; each won star is reported.
    /// </summary>
    [Theory]
    [InlineData(0, 0, -1)]
    [InlineData(1, 1, 7)]
    [InlineData(5, 2, 13)]
    [InlineData(10, 3, 19)]
    public void StarsFollowWhatIsDestroyedAndHonorFollowsTheStars(int destroyedCount, int stars, int honor)
    {
        using var host = new GameHost();
        PVPKingdomManager manager = Raid.LoadEnemyTown(host);
        foreach (AttackableElement building in Targets(manager).Where(b => !b.ID.Contains("wall")).Take(destroyedCount))
        {
            building.TakeDamage(building.MaxHealth, null);
        }

        manager.EndBattle();
        RaidResults results = new RaidResults();
        Assert.Equal(stars, results.AwardedStars);
        Assert.Equal(honor, results.HonorGained);

        // The raid history comes last in the results' report.
        Locator.Transactions.ForceTransactionReport();
        host.RunUntil(() => LoggedCount(host, new DragonUpdateHistoryTransaction(new List<ResourceAmount>()).Type) > 0, 300);
        Assert.Equal(stars, LoggedCount(host, new DragonStarWonTransaction().Type));
    }

    /// <summary>
    /// Destroying a nest snatches its egg; once the raid is won, its results report the egg and it
    /// leaves the enemy's nest on the server.
    /// </summary>
    [Fact]
    public void AnEggSnatchedInAWonRaidLeavesTheEnemysNestOnTheServer()
    {
        using var host = new GameHost();
        JsonObject nest = (JsonObject)Json.GetArray(Json.GetObject(host.Server.State.FindUser(Raid.ENEMY), "kingdom"), "dragonNestsData")[0];
        nest["egg"] = new JsonObject { ["originalOwnerId"] = Raid.ENEMY, ["type"] = "Common" };
        PVPKingdomManager manager = Raid.LoadEnemyTown(host);
        GameObject ui = new GameObject("UI");
        ui.SetActive(false);
        UIAlertMessageManager alerts = ui.AddComponent<UIAlertMessageManager>();
        Raid.Set(alerts, "container", new GameObject("Alert"));
        Raid.Set(alerts, "messageLabel", new GameObject("Alert label").AddComponent<UILabel>());
        Raid.Set(ui.AddComponent<DragonUIForEnemyKingdom>(), "alertMessageManager", alerts);
        ui.SetActive(true);

        foreach (string id in new[] { "aldric-dragonNest-0000a1", "aldric-castle" })
        {
            AttackableElement building = Find(manager, id);
            building.TakeDamage(building.MaxHealth, null);
        }
        manager.EndBattle();
        Assert.Equal("aldric-dragonNest-0000a1", Assert.Single(new RaidResults().StolenEggs).NestID);

        Locator.Transactions.ForceTransactionReport();
        host.RunUntil(() => !nest.ContainsKey("egg"), 300);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The spell's magnitude at the dragon's type and level, in its general data, and the name of
    /// its spell's animation in its skill settings (the blank asset its prefab was given).
    /// </summary>
    private static void SetSpellMagnitude(DragonAtEnemyKingdom dragon, int magnitude)
    {
        DragonSpellGeneralData spellData = new DragonSpellGeneralData();
        Raid.Set(spellData, "magnitude", magnitude);
        DragonGeneralDataByLevel level = new DragonGeneralDataByLevel();
        Raid.Set(level, "dragonLevel", dragon.Level);
        Raid.Set(level, "spellData", spellData);
        DragonGeneralDataByType type = new DragonGeneralDataByType();
        Raid.Set(type, "type", dragon.CurrentType);
        Raid.Set(type, "stats", new List<DragonGeneralDataByLevel> { level });
        DragonGeneralDataByTypes types = new DragonGeneralDataByTypes();
        Raid.Set(types, "baseType", dragon.BaseType);
        Raid.Set(types, "types", new List<DragonGeneralDataByType> { type });
        DragonGeneralDataCollection collection = new DragonGeneralDataCollection();
        Raid.Set(collection, "generalData", new List<DragonGeneralDataByTypes> { types });
        Raid.Set(dragon.GetComponentInChildren<DragonGeneralData>(), "generalDataCollection", collection);
        Raid.Set(Resources.Load<SkillSettings>("settings"), "spellAnimName", "Spell");
    }

    /// <summary>
    /// How many transactions of the type the server has logged for the attacker, read under the
    /// server's lock.
    /// </summary>
    private static int LoggedCount(GameHost host, int type)
    {
        lock (host.Server.State.Lock)
        {
            return Json.GetArray(host.Server.State.FindUser(Raid.ATTACKER), "transactionLog").Count(t => Json.GetInt(t, "type") == type);
        }
    }

    private static AttackableElement Find(EnemyKingdomManager manager, string id)
    {
        return Targets(manager).First(b => b.ID == id);
    }

    /// <summary>
    /// The town's buildings, castle first, in the order the town was loaded.
    /// </summary>
    private static IEnumerable<AttackableElement> Targets(EnemyKingdomManager manager)
    {
        return manager.Buildings.Select(info => (AttackableElement)info.ElementBehaviour);
    }
}
