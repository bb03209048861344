using UnityEngine;
using Xunit;

// The dragons' rules: breeding's conditions, cost and odds, evolution and level-up
// conditions, healing time and cost, and the dragon den's validations.
public class DragonRulesTests
{
    private const string DRAKE_2 = "aldric-drake-0000d2";
    private const string DRAKE_3 = "aldric-drake-0000d3";
    private const string WYVERN_1 = "aldric-wyvern-0000e1";
    private const string WYVERN_2 = "aldric-wyvern-0000e2";

    // Breeding needs two different dragons, a free nest, both dragons rested and the price (two
    // Common dragons of levels 3 and 1 cost 100 x 3 + 100 x 1).
    [Theory]
    [InlineData("a", 1, false, 400, Availability.OK)]
    [InlineData("b", 1, false, 400, Availability.SelectTwoDifferentDragons)]
    [InlineData("a", 0, false, 400, Availability.FreeDragonNest)]
    [InlineData("a", 1, true, 400, Availability.DragonsInCoolDown)]
    [InlineData("a", 1, false, 399, Availability.NotEnoughResources)]
    public void BreedingConditions(string secondDragon, int freeNests, bool inCooldown, int resources, Availability expected)
    {
        BreedingConditions conditions = new BreedingConditions
        {
            dragon1Id = "b",
            dragon2Id = secondDragon,
            numberOfAvailableNests = freeNests,
            dragon1IsInCooldown = false,
            dragon2IsInCooldown = inCooldown,
            playerResourceAmount = resources,
            costResourceAmount = BreedingHelpers.CalcBreedingCost(DragonType.Common, 3, DragonType.Common, 1)
        };

        Assert.Equal(expected, conditions.Availability);
    }

    // The essence spent for better odds gives a bonus up to the one the window shows; other
    // amounts give none.
    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    [InlineData(3, 3)]
    [InlineData(9, 5)]
    [InlineData(2, 0)]
    public void EssenceBonusForBetterOdds(int essences, int minimum)
    {
        for (int draw = 0; draw < 200; draw++)
        {
            int bonus = BreedingHelpers.GetEssenceBonus(essences);
            Assert.InRange(bonus, minimum, BreedingHelpers.GetMaxEssenceBonus(essences));
        }
    }

    // A parent's cooldown is skipped for the skip price, which the breeding window pays; the
    // breeding price is paid once, when the egg is bred.
    [Fact]
    public void SkippingACooldownDoesNotChargeTheBreedingPrice()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = DragonKingdom.LoadWithTunnel(host);
        DragonLoadingData resting = kingdom.DragonInstanceDescriptions.GetLoadingData(WYVERN_2);
        resting.AddBreedingCooldownTimegate(resting.CurrentType);
        var items = ((PlaceableBreedingTunnel)kingdom.SelectedElement).DragonsData;
        DragonBreeder breeder = new DragonBreeder();
        breeder.SetUp(items.Find(d => d.dragonId == WYVERN_1), items.Find(d => d.dragonId == WYVERN_2));
        int lumber = kingdom.ResourceContainers.GetAmount((int)ResourceType.Lumber);

        Assert.Equal(Availability.DragonInCooldown, breeder.ValidateStartBreed(false));
        int skipCost = resting.GetTimeGate(TimeGateType.BreedingCooldown).CurrentSkipCost.amount;
        Assert.Equal(Availability.OK, breeder.ValidateSkipBreedingCooldown(skipCost));

        Assert.False(breeder.DragonIsInCooldown(WYVERN_2));
        Assert.Equal(lumber, kingdom.ResourceContainers.GetAmount((int)ResourceType.Lumber));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A dragon evolves at its type's last level, with the materials its type asks for, keeping at
    // least two dragons and one of them selected for raids.
    [Theory]
    [InlineData(DragonType.Common, 3, 2, 5, 1, 0, Availability.OK)]
    [InlineData(DragonType.Epic, 3, 0, 5, 1, 0, Availability.MaximumDragonTypeAlreadyReached)]
    [InlineData(DragonType.Common, 2, 2, 5, 1, 0, Availability.MaximumDragonLevelNotReached)]
    [InlineData(DragonType.Uncommon, 3, 2, 5, 1, 0, Availability.NotEnoughDragonsRequiredToEvolve)]
    [InlineData(DragonType.Common, 3, 2, 3, 1, 0, Availability.NoOptionalDragonsExceptThatSelectedDragon)]
    [InlineData(DragonType.Common, 3, 2, 5, 2, 2, Availability.SelectedDragonNotOptional)]
    public void EvolutionConditions(DragonType type, int level, int materials, int dragons, int selected, int selectedMaterials, Availability expected)
    {
        EvolveDragonConditions conditions = new EvolveDragonConditions
        {
            currentType = type,
            currentLevel = level,
            maxLevel = 3,
            fuseMaterialsCount = materials,
            totalDragons = dragons,
            selectedDragonsCount = selected,
            activeMaterialsCount = selectedMaterials
        };

        Assert.Equal(expected, conditions.Availability);
    }

    // Without the essence a level-up costs, the level-up window offers more essence instead and
    // the dragon keeps its level.
    [Fact]
    public void LevelUpWithoutEnoughEssenceIsRefused()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        DragonKingdom.CreateMessages();
        UIDragonInfo window = DragonKingdom.DragonWindow();
        kingdom.ResourceContainers.SetAmount((int)ResourceType.Essence, 9);
        bool closed = false;

        window.IsVisible = true;
        window.SetupForLevelUp(kingdom.DragonInstanceDescriptions.GetLoadingData(DRAKE_2), () => closed = true);
        EngineHost.Step(0.1f);
        DragonKingdom.LevelUpButton(window).Press();

        Assert.True(((UIPopUpManager)Locator.PopUp).IsPopUpVisible);
        Assert.False(closed);
        Assert.Equal(1, kingdom.DragonInstanceDescriptions.GetLoadingData(DRAKE_2).Level);
        Assert.Equal(9, kingdom.ResourceContainers.GetAmount((int)ResourceType.Essence));
    }

    // Healing takes 2 seconds per started 10 hit points lost, times the type's multiplier: the
    // kingdom's wounded Common dragon, 60 hit points short, is whole after 12 seconds.
    [Fact]
    public void WoundedDragonHealsWithTime()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = Kingdom.Load(host);
        DragonLoadingData wounded = kingdom.DragonInstanceDescriptions.GetLoadingData(DRAKE_3);

        EngineHost.RunUntil(() => false, 11 * 30);
        Assert.Equal(40, wounded.Health);
        EngineHost.RunUntil(() => false, 2 * 30);

        Assert.Equal(100, wounded.Health);
        Assert.Empty(kingdom.DragonInstanceDescriptions.DragonsInHealing);
    }

    // Finishing a healing at once needs a dragon that heals and the amber it costs.
    [Theory]
    [InlineData(true, 20, 20, Availability.OK)]
    [InlineData(false, 20, 20, Availability.BreedingNotInCooldown)]
    [InlineData(true, 19, 20, Availability.NotEnoughResources)]
    public void FinishingAHealingNow(bool isHealing, int amber, int cost, Availability expected)
    {
        SkipTimeGateHealingConditions conditions = new SkipTimeGateHealingConditions
        {
            isHealing = isHealing,
            playerResourceAmount = amber,
            costResourceAmount = cost
        };

        Assert.Equal(expected, conditions.Availability);
    }

    // The den keeps one to three dragons selected for raids, and a dragon is sacrificed only
    // when two others remain, it is not the last selected one, and the essence stays under 10000.
    [Theory]
    [InlineData(1, false, 3, 100, Availability.OK)]
    [InlineData(1, true, 3, 100, Availability.SelectedDragonNotOptional)]
    [InlineData(2, false, 2, 100, Availability.NoOptionalDragonsExceptThatSelectedDragon)]
    [InlineData(2, false, 3, 9990, Availability.UserAlreadyAtEssenceLimit)]
    public void Sacrifice(int selected, bool isSelected, int dragons, int essence, Availability expected)
    {
        SacrificeDragonConditions conditions = new SacrificeDragonConditions
        {
            selectedDragonsCount = selected,
            isActive = isSelected,
            totalDragons = dragons,
            essenceGranted = 10,
            playerEsscenceAmount = essence
        };

        Assert.Equal(expected, conditions.Availability);
    }

    [Fact]
    public void RaidSelectionKeepsOneToThreeDragons()
    {
        Assert.Equal(Availability.OK, new SelectDragonConditions { selectedDragonsCount = 2 }.Availability);
        Assert.Equal(Availability.MaximumDragonsAlreadySelected, new SelectDragonConditions { selectedDragonsCount = 3 }.Availability);
        Assert.Equal(Availability.OK, new RemoveDragonConditions { selectedDragonsCount = 2, isActive = true }.Availability);
        Assert.Equal(Availability.SelectedDragonNotOptional, new RemoveDragonConditions { selectedDragonsCount = 1, isActive = true }.Availability);
    }
}
