using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The rules the kingdom's jobs rest on: costs and amounts, tiles, time gates and their skipping,
// troop queues.
public class KingdomRulesTests
{
    // Skipping costs amber along the server's ranges: 60 s cost 1, an hour 20, a day 260, a week
    // 1000; in between the cost grows linearly, past the last range it keeps the last slope.
    [Theory]
    [InlineData(30f, 1)]
    [InlineData(1830f, 11)]
    [InlineData(3600f, 20)]
    [InlineData(1209600f, 1864)]
    public void SkippingCostsAmberByTheTimeLeft(float remainingSeconds, int amber)
    {
        using var host = new GameHost();
        Kingdom.Load(host);
        TimeGate gate = new TimeGate();
        gate.Start(TimeGateType.Upgrade, remainingSeconds);

        Assert.Equal(((int)ResourceType.Amber, amber), (gate.CurrentSkipCost.resourceType, gate.CurrentSkipCost.amount));
    }

    // A construction skipped for its amber stands at once and frees its builder; the server
    // learns of the skip.
    [Fact]
    public void SkippedConstructionStandsAtOnce()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        PlaceablePlacedElement site = Kingdom.Place(kingdom, BuildingSubtype.BreedingTunnel);
        int amber = kingdom.MyTownResources.GetAmount((int)ResourceType.Amber);

        site.TrySkipTimeGate();

        Assert.Equal(amber - 2, kingdom.MyTownResources.GetAmount((int)ResourceType.Amber));
        Assert.Empty(kingdom.BuildingsUnderConstruction);
        Assert.Contains(kingdom.Buildings, b => b.Subtype == (int)BuildingSubtype.BreedingTunnel);
        Assert.Equal(0, kingdom.BuildersManager.NumberOfBusyBuilders);
        Kingdom.Report(host);
        Assert.Equal(new[] { 7, 6 }, Kingdom.ReportedTypes(host));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A purchase waits for a free builder first, then for the resources; an upgrade too.
    [Fact]
    public void BuildingWaitsForAFreeBuilderThenForResources()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        DragonPlaceAfterPurchaseHelper tunnel = Kingdom.Purchase(BuildingSubtype.BreedingTunnel);
        Assert.Empty(tunnel.FailedPurchaseValidations);

        kingdom.ResourceContainers.Spend((int)ResourceType.Lumber, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber) - 999);
        Assert.Equal(new[] { Availability.NotEnoughResources }, tunnel.FailedPurchaseValidations);

        PreEditionOperationValidator.ValidateUpgrade(Kingdom.Element<PlaceableBuildingBase>(kingdom, "aldric-wall1"));
        Assert.Equal(1, kingdom.BuildersManager.NumberOfBusyBuilders);
        Assert.Equal(Availability.NotEnoughBuilders, tunnel.FailedPurchaseValidations.First());
        Assert.Equal(Availability.NotEnoughBuilders, Kingdom.Element<PlaceableBuildingBase>(kingdom, "aldric-wall2").FailedUpgradeValidations.First());
    }

    // A moved element stays only on free tiles of the gameplay area; elsewhere it goes back and
    // nothing is reported.
    [Theory]
    [InlineData(15, 15, false)]
    [InlineData(-1, 6, false)]
    [InlineData(33, 6, true)]
    public void MovedElementStaysOnlyOnFreeTiles(int row, int column, bool stays)
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        PlaceableElement catapult = Kingdom.Element<PlaceableElement>(kingdom, "aldric-drakecapult1");
        Vector3 start = catapult.transform.position;

        catapult.StartRelocation();
        catapult.Relocate(SceneElementUtils.GetElementCenterPosition(new Tile(row, column), catapult.Size));
        catapult.EndRelocation();

        Tile tile = catapult.BasicInfo.LowestTile;
        Assert.Equal(stays ? (row, column) : (12, 19), (tile.row, tile.column));
        Assert.Equal(stays, catapult.transform.position != start);
        Kingdom.Report(host);
        Assert.Equal(stays ? new[] { 3 } : new int[0], Kingdom.ReportedTypes(host));
    }

    // The purchase helper's spot is free and inside the area; the next one is next to it.
    [Fact]
    public void PurchaseSpotsAreFreeTiles()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        PurchasedElementLocationSelector selector = new PurchasedElementLocationSelector();
        Tile first = selector.CalculateBestLowestTile(1);
        Tile next = new PurchasedElementLocationSelector().CalculateNextLowestTile(first, 1, null);

        List<PlaceableElement> elements = kingdom.AllElements.Select(e => e.ElementBehaviour as PlaceableElement).ToList();
        TakenTilesValidator validator = new TakenTilesValidator(elements);
        Assert.True(validator.IsTileInNonTakenValidLocation(first, 1));
        Assert.True(validator.IsTileInNonTakenValidLocation(next, 1));
        Assert.Equal(1, System.Math.Abs(next.row - first.row) + System.Math.Abs(next.column - first.column));
        Assert.False(validator.IsTileInNonTakenValidLocation(new Tile(15, 15), 1));
    }

    // The queue keeps one entry per troop: it counts the room its troops take and their training
    // time, and a removal takes one troop of the first entry.
    [Fact]
    public void SummoningQueueCountsRoomAndTime()
    {
        using var host = new GameHost();
        Kingdom.Load(host);
        SummoningQueue queue = new SummoningQueue(new List<TroopSummoningData>());
        queue.Enqueue((int)TroopSubtype.Pikeman);
        queue.Enqueue((int)TroopSubtype.ElvenSorceress);
        queue.Enqueue((int)TroopSubtype.Pikeman);

        Assert.Equal((2, 1 + 2 + 1, 20f + 50f + 20f), (queue.EnqueuedTroops, queue.Count, queue.TotalTrainingTime));
        Assert.Equal((int)TroopSubtype.Pikeman, queue.Remove());
        Assert.Equal((2, 1), (queue.EnqueuedTroops, queue.GetAmountOfEnqueuedTroops((int)TroopSubtype.Pikeman)));
        Assert.Equal(new[] { (int)TroopSubtype.Pikeman, (int)TroopSubtype.ElvenSorceress }, queue.RemoveAllTroops());
        Assert.Equal(0, queue.EnqueuedTroops);
    }

    // A queued troop is trained only once the kingdom's containers have room for it; then it
    // joins the kingdom's troops.
    [Fact]
    public void TrainingWaitsForRoomInTheContainers()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        PlaceableSummoningPortal portal = Kingdom.Element<PlaceableSummoningPortal>(kingdom, "aldric-summoningPortal1");
        TroopInstanceDescriptions troops = kingdom.TroopInstanceDescriptions;
        int free = kingdom.TroopContainers.GetContainmentCapacity() - kingdom.TroopContainers.GetOccuppiedCapacity();
        for (int i = 0; i < free; i++)
        {
            troops.IncreaseAmount((int)TroopSubtype.Paladin);
        }

        portal.StartCoroutine(portal.TryEnqueueTroop((int)TroopSubtype.Pikeman));
        EngineHost.Step(1f);
        Assert.False(portal.IsProductionEnabled || portal.IsProducing);

        troops.SetAmount(Amount(troops, TroopSubtype.Paladin) - 1, (int)TroopSubtype.Paladin);
        Assert.True(EngineHost.RunUntil(() => portal.QueueData.Count == 0, 30, 1f));
        Assert.Equal(12 + 1, Amount(troops, TroopSubtype.Pikeman));
    }

    private static int Amount(TroopInstanceDescriptions troops, TroopSubtype subtype)
    {
        return troops.Troops.Where(t => t.subtype == (int)subtype).Sum(t => t.amount);
    }
}
