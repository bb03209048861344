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
        JsonArray log = Json.GetArray(host.Server.State.FindUser(Raid.ATTACKER), "transactionLog");
        Locator.Transactions.ForceTransactionReport();
        host.RunUntil(() => log.Any(t => Json.GetInt(t, "type") == new DragonUpdateHistoryTransaction(new List<ResourceAmount>()).Type), 300);
        Assert.Equal(stars, log.Count(t => Json.GetInt(t, "type") == new DragonStarWonTransaction().Type));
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
