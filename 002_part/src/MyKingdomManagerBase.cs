using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own kingdom: the town with its dragons, their nests, their healing and their
/// selection for raids, the rider, and the guild and ranking data the kingdom's windows show.
/// Each change of the player's dragons is reported to the server as a transaction.
/// </summary>
public abstract class MyKingdomManagerBase : MyTownManager
{
    #region Members
    [SerializeField]
    private TroopAssetsAtMyKingdom troopAssets = new TroopAssetsAtMyKingdom();
    [SerializeField]
    private UIDefenseRadius radiusDefensePrefab;
    [SerializeField]
    private int currentStoryModeLevel = 1;

    private ListDragonNest dragonNests = new ListDragonNest();
    private List<DragonHealing> dragonsInHealing = new List<DragonHealing>();
    private DragonStatsDataProvider dragonStats;
    #endregion

    #region Properties
    public static new MyKingdomManagerBase Instance
    {
        get { return TownManager.Instance as MyKingdomManagerBase; }
    }

    public DragonLoadingDataList DragonInstanceDescriptions
    {
        get { return DragonLevelLoader.Instance.DataForMyKingdom.dragons; }
    }

    public DragonDataCollectionContainer DragonDatasForTransactions
    {
        get { return DragonLevelLoader.Instance.DataForMyKingdom.dragonDataForTransactions; }
    }

    /// <summary>
    /// The built nests of the kingdom.
    /// </summary>
    public List<PlaceableDragonNest> DragonNests
    {
        get { return dragonNests.DragonNests; }
    }

    public DragonAssetsAtMyKingdom DragonAssets { get; private set; }

    public TroopAssetsAtMyKingdom TroopAssets
    {
        get { return troopAssets; }
    }

    public MyKingdomSceneLoader SceneLoader { get; private set; }

    public GuildServices GuildServices { get; private set; }

    public GuildServices LeaderboardGuildServices { get; private set; }

    /// <summary>
    /// Filled by the leaderboards service.
    /// </summary>
    public List<IRankingPlayerData> RankingPlayersData { get; set; }

    public List<IRankingGuildData> RankingGuildsData { get; set; }

    public int UserRankingPosition { get; set; }

    /// <summary>
    /// The level of the story mode that the player plays next.
    /// </summary>
    public int CurrentStoryModeLevel
    {
        get { return currentStoryModeLevel; }
        set { currentStoryModeLevel = value; }
    }

    /// <summary>
    /// The radius shown around the selected defensive building; one for the whole kingdom.
    /// </summary>
    public UIDefenseRadius RadiusDefense { get; private set; }
    #endregion

    #region Unity Events
    protected override void Awake()
    {
        base.Awake();
        DragonAssets = new DragonAssetsAtMyKingdom();
        SceneLoader = new MyKingdomSceneLoader(this);
        GuildServices = new GuildServices();
        LeaderboardGuildServices = new GuildServices();
        RankingPlayersData = new List<IRankingPlayerData>();
        RankingGuildsData = new List<IRankingGuildData>();
        if (radiusDefensePrefab != null)
        {
            RadiusDefense = Instantiate(radiusDefensePrefab) as UIDefenseRadius;
        }
    }

    protected override void Update()
    {
        base.Update();

        if (IsTownLoaded)
        {
            // A copy is walked, since a finished healing leaves the list.
            foreach (DragonHealing healing in dragonsInHealing.ToArray())
            {
                healing.CheckTimeGate();
            }
        }
    }
    #endregion

    #region Loading
    protected override void BuildComponents()
    {
        base.BuildComponents();
        DragonInstanceDescriptions.Initilialize(DragonDatasForTransactions);
        dragonStats = new DragonStatsDataProvider(DragonDatasForTransactions);
    }

    protected override void OnTownElementsInstantiated()
    {
        base.OnTownElementsInstantiated();
        foreach (DragonLoadingData dragon in DragonInstanceDescriptions.DragonsInHealing)
        {
            StartHealing(dragon);
        }
    }

    public override void OnBuildingCreated(BasicBuildingInfo info)
    {
        base.OnBuildingCreated(info);

        PlaceableDragonNest nest = info.ElementBehaviour as PlaceableDragonNest;
        if (nest != null)
        {
            dragonNests.UpdateDragonNestList(nest);
        }
    }

    public override void OnBuildingUnderConstructionCreated(BasicUnderConstructionBuildingInfo info)
    {
        base.OnBuildingUnderConstructionCreated(info);

        if (info.BuildingSubType == (int)BuildingSubtype.DragonNest)
        {
            dragonNests.UpdateDragonNestUnderConstructionList(info.PlaceableBuildingUnderConstruction);
        }
    }
    #endregion

    #region Dragons
    /// <summary>
    /// Adds a dragon just hatched to the player's dragons, at level 1 of its base type.
    /// </summary>
    public void OnCreatedDragon(DragonSubtype subtype, DragonType baseType, DragonFamily family, out string dragonId)
    {
        dragonId = DragonInstanceDescriptions.AddNewDragon(subtype, baseType, family);
    }

    /// <summary>
    /// Selects the dragon for raids unless it is selected already or the raid team is full. An
    /// unknown id selects nothing.
    /// </summary>
    public void TrySelectDragonForRaid(string dragonId)
    {
        DragonLoadingData dragon = DragonInstanceDescriptions.GetLoadingData(dragonId);
        if (dragon != null && !dragon.IsSelectedForRaid && !DragonInstanceDescriptions.HasMaxDragonsSelected)
        {
            dragon.IsSelectedForRaid = true;
            Locator.Transactions.EnqueueTransaction(new ReportSelectedDragonsTransaction(dragonId));
        }
    }

    public void DeselectDragonForRaid(string dragonId)
    {
        DragonLoadingData dragon = DragonInstanceDescriptions.GetLoadingData(dragonId);
        if (dragon != null && dragon.IsSelectedForRaid)
        {
            dragon.IsSelectedForRaid = false;
            Locator.Transactions.EnqueueTransaction(new ReportDeselectedDragonsTransaction(dragonId));
        }
    }

    /// <summary>
    /// The essence a dragon gives when sacrificed, and costs to level up: the essence of its type
    /// times its level.
    /// </summary>
    public int GetEssenceGrated(IDragonLoadingData dragonData)
    {
        return GetEssenceOfType(dragonData.CurrentType) * dragonData.Level;
    }

    private int GetEssenceOfType(DragonType type)
    {
        List<int> essences = DragonGlobalParams.Instance.dragonEssencesRequiredForType;
        int index = (int)type;
        return index >= 0 && index < essences.Count ? essences[index] : 0;
    }

    /// <summary>
    /// The dragon leaves the player's dragons. The caller stores the essence granted.
    /// </summary>
    public void OnSacrificedDragon(IDragonLoadingData dragonData, out int essencesGranted, out string level)
    {
        essencesGranted = GetEssenceGrated(dragonData);
        level = dragonData.Level.ToString();

        StopHealing(dragonData.Id);
        DragonInstanceDescriptions.RemoveDragon(dragonData.Id);
        Locator.Transactions.EnqueueTransaction(new ReportSacrifiedDragonTransaction(dragonData.Id, essencesGranted));
    }

    /// <summary>
    /// Spends the essence that the level up costs, and the dragon goes up one level with full
    /// health.
    /// </summary>
    public void LevelUpDragon(string dragonId)
    {
        DragonLoadingData dragon = DragonInstanceDescriptions.GetLoadingData(dragonId);
        int cost = GetEssenceGrated(dragon);
        ResourceContainers.Spend((int)ResourceType.DragonEssence, cost);

        int maxHitPoints = DragonDatasForTransactions.GetMaxHitPoints(dragon.Subtype, dragon.Level + 1, dragon.CurrentType, dragon.BaseType);
        StopHealing(dragonId);
        dragon.OnLeveledUp(maxHitPoints);
        Locator.Transactions.EnqueueTransaction(new ReportLevelUpDragonTransaction(dragonId));
    }

    /// <summary>
    /// The dragon becomes the next type at level 1 with full health; the dragons used as
    /// materials leave the player's dragons.
    /// </summary>
    public void EvolveDragon(string dragonId, string[] materialDragonIds)
    {
        DragonLoadingData dragon = DragonInstanceDescriptions.GetLoadingData(dragonId);
        DragonType nextType = DragonTypeUtils.GetNextType(dragon.CurrentType);
        int maxHitPoints = DragonDatasForTransactions.GetMaxHitPoints(dragon.Subtype, 1, nextType, dragon.BaseType);

        StopHealing(dragonId);
        dragon.OnEvolved(maxHitPoints, nextType);
        foreach (string materialId in materialDragonIds)
        {
            StopHealing(materialId);
            DragonInstanceDescriptions.RemoveDragon(materialId);
        }
        Locator.Transactions.EnqueueTransaction(new DragonEvolveTransaction(dragonId, materialDragonIds));
    }

    /// <summary>
    /// The dragon is healed at once. The den's card pays the skip cost itself.
    /// </summary>
    public void SkipDragonHealingTimegate(string dragonId)
    {
        DragonLoadingData dragon = DragonInstanceDescriptions.GetLoadingData(dragonId);
        StopHealing(dragonId);
        dragon.EndHealingTimegate(dragonStats.GetMaxHitPoints(dragon.Subtype, dragon.Level, dragon.CurrentType, dragon.BaseType));
        Locator.Transactions.EnqueueTransaction(new HealDragonTransaction(dragonId));
    }

    private void StartHealing(DragonLoadingData dragon)
    {
        if (dragon.GetTimeGate(TimeGateType.Healing) == null)
        {
            dragon.AddHealingTimegate(dragonStats.GetDamageTaken(dragon));
        }

        DragonHealing healing = new DragonHealing();
        healing.SetUp(dragon);
        healing.SetDelegateOnSuccessHeal(StopHealing);
        dragonsInHealing.Add(healing);
    }

    private void StopHealing(string dragonId)
    {
        dragonsInHealing.RemoveAll(h => h.DragonData.Id == dragonId);
    }
    #endregion

    #region Troops
    public void UpgradeTroopLevel(TroopSubtype subtype)
    {
        int troop = (int)subtype;
        TroopInstanceDescriptions.SetLevel(troop, TroopInstanceDescriptions.GetLevel(troop) + 1);
    }
    #endregion

    #region Rider
    /// <summary>
    /// The rider family is already the new one: the change is paid with the given resource and
    /// reported.
    /// </summary>
    public void ChangeRider(ResourceAmount cost)
    {
        ResourceContainers.Spend(cost.resourceType, cost.amount);
        new ServiceChangeRider().StartService(this, DragonGlobalParams.Instance.RiderFamily);
    }
    #endregion
}
