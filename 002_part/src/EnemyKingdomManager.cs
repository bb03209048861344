using System;
using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

/// <summary>
/// Manager of a raid on a dragon kingdom: a single player level as it is, and the base of the
/// raids on other players. Beside the town's raid it keeps the attacker's dragons, the one the
/// player selects and rides, the eggs of the defender's nests and the boosts between troops.
/// </summary>
public class EnemyKingdomManager : EnemyTownManager, IEnemyKingdomManagerForUI, IKingdomManagerForReplayRecorder
{
    #region Members
    private const int MAX_STARS = 3;

    [SerializeField]
    private TroopAssetsAtEnemyKingdom troopAssets = new TroopAssetsAtEnemyKingdom();
    [SerializeField]
    private SharedAssetsAtEnemyKingdom sharedAssets = new SharedAssetsAtEnemyKingdom();
    /// <summary>
    /// The level a single player scene plays, as reported to the server.
    /// </summary>
    [SerializeField]
    private int singlePlayerLevel = 1;

    private PlaceUnitHelper placeUnitHelper;
    private InputHelperForRaidInTownView inputHelper = new InputHelperForRaidInTownView();
    private InstantiatedDragonsAtEnemyKingdom dragons = new InstantiatedDragonsAtEnemyKingdom();
    private EggsInRaid eggsInRaid = new EggsInRaid();
    private List<ITroopInteractionForEnemyKingdom> troopInteractions = new List<ITroopInteractionForEnemyKingdom>();
    private CampaignLoadingData campaignLoadingData;

    public event Action<IDragonAtEnemyKingdomForUI> DragonCreated;
    public event Action<IDragonAtEnemyKingdomForUI> DragonSelected;
    public event Action SelectedDragonDead;
    public event Action DragonDead;
    public event Action BuildingDestroyDelegate;
    public event Action FinishBattleForTutorial;
    #endregion

    #region Properties
    public static new EnemyKingdomManager Instance
    {
        get { return TownManager.Instance as EnemyKingdomManager; }
    }

    public TroopAssetsAtEnemyKingdom TroopAssets
    {
        get { return troopAssets; }
    }

    public override IStealResourceEffects StealResourceEffects
    {
        get { return sharedAssets.StealResourceEffects; }
    }

    public PlaceUnitHelper PlaceUnitHelper
    {
        get
        {
            if (placeUnitHelper == null)
            {
                placeUnitHelper = FindObjectOfType<PlaceUnitHelper>();
            }
            return placeUnitHelper;
        }
    }

    public EggsInRaid EggsInRaid
    {
        get { return eggsInRaid; }
    }

    public EggsInRaid Eggs
    {
        get { return eggsInRaid; }
    }

    public virtual bool IsSingleplayerRaid
    {
        get { return true; }
    }

    /// <summary>
    /// A single player level is the campaign's town; a raid on a player is the town sent by the
    /// server.
    /// </summary>
    protected override TownLoadingData TownLoadingData
    {
        get
        {
            if (!IsSingleplayerRaid)
            {
                return base.TownLoadingData;
            }
            if (campaignLoadingData == null)
            {
                campaignLoadingData = new CampaignLoadingData();
            }
            return campaignLoadingData;
        }
    }

    /// <summary>
    /// Brightsteel can be stolen when the player has room to keep it.
    /// </summary>
    public bool CanStealBrightsteel
    {
        get { return MyTownResources != null && MyTownResources.GetCapacity((int)ResourceType.Brightsteel) > 0; }
    }

    public IChestForUI ChestForUI
    {
        get { return LevelLoader.Instance.DataForRaid.chest; }
    }

    /// <summary>
    /// A chest waits after a won raid on another player.
    /// </summary>
    protected override bool HasAChest
    {
        get { return !IsSingleplayerRaid && ChestForUI != null && AwardedStars > 0; }
    }

    /// <summary>
    /// The honor the stars won give, out of three; without a won star the honor the defender
    /// would take. Nothing in a single player level.
    /// </summary>
    public int HonorGained
    {
        get
        {
            EnemyUserDataManager enemyUserData = LevelLoader.Instance.DataForRaid.enemyUserData;
            if (IsSingleplayerRaid || enemyUserData == null)
            {
                return 0;
            }
            return SharedHelpers.GetHonorEarnedByStars(enemyUserData.MaximumHonorToGain, enemyUserData.HonorToLose, AwardedStars, MAX_STARS);
        }
    }

    public DragonAtEnemyKingdom SelectedDragon
    {
        get { return inputHelper.SelectedDragon; }
    }

    public bool SelectedDragonIsAlive
    {
        get { return inputHelper.SelectedDragonIsAlive; }
    }

    public IDragonAtEnemyKingdomForUI SelectedDragonForUI
    {
        get { return SelectedDragon; }
        set { SelectDragon(value as DragonAtEnemyKingdom); }
    }

    /// <summary>
    /// True while the player rides the selected dragon.
    /// </summary>
    public bool IsInDragonManualMode { get; private set; }

    /// <summary>
    /// The cost of looking for another enemy, from the player's experience.
    /// </summary>
    public ResourceAmount ChangeEnemyCost
    {
        get { return new ResourceAmount(SharedHelpers.GetResourceTypeForRaid(), SharedHelpers.CalcCostForRaid(GlobalParams.Instance.PlayerXP)); }
    }
    #endregion

    #region Unity Events
    protected override void Awake()
    {
        base.Awake();
        inputHelper.Initialize();
        inputHelper.DragonSelected += OnDragonSelected;
        inputHelper.DragonDeselected += OnDragonDeselected;
        CreateTroopInteractions();
    }
    #endregion

    #region Creation
    protected override AttackableElementsInTown CreateTargets()
    {
        return new DragonAttackableElementsInTown();
    }

    protected override bool IsMainBuilding(AttackableBuildingBase building)
    {
        return building is AttackableCastle;
    }

    /// <summary>
    /// Each elemental grows stronger with the dragons of its family.
    /// </summary>
    private void CreateTroopInteractions()
    {
        troopInteractions.Add(new DragonAndTroopInteractionForEnemyKingdom(DragonFamily.Fire, TroopSubtype.FireElemental));
        troopInteractions.Add(new DragonAndTroopInteractionForEnemyKingdom(DragonFamily.Water, TroopSubtype.WaterElemental));
        troopInteractions.Add(new DragonAndTroopInteractionForEnemyKingdom(DragonFamily.Earth, TroopSubtype.EarthElemental));
        troopInteractions.Add(new DragonAndTroopInteractionForEnemyKingdom(DragonFamily.Air, TroopSubtype.AirElemental));
    }

    /// <summary>
    /// The units the player brought are listed and their prefabs pooled before the town loads,
    /// and the rider is made for the dragons.
    /// </summary>
    protected override void BuildComponents()
    {
        base.BuildComponents();
        List<SpawnableUnitInfo> units = new SpawnableUnitInfoFactory(DragonLevelLoader.Instance).GetAttackUnitsSpawnableInfo();
        SpawnableUnitsManager.SetUp(units);
        foreach (SpawnableUnitInfo unit in units)
        {
            unit.AddPrefabsToResourcePool();
        }
        dragons.LoadAndInstantiateRider();
    }

    protected override void SetAudioSource()
    {
        MainConfig.Instance.SetMusicAudioSource(audio);
    }
    #endregion

    #region Raid
    protected override void ReportRaidStart()
    {
        if (IsSingleplayerRaid)
        {
            Locator.TransactionForEnemyKingdom.ReportSinglePlayerStartTransaction(singlePlayerLevel);
        }
        else
        {
            Locator.TransactionForEnemyKingdom.ReportRaidStartTransaction();
        }
    }

    /// <summary>
    /// Each star won is reported, then the resources stolen, for the raid history.
    /// </summary>
    protected override void ReportBattleResults()
    {
        for (int i = 0; i < AwardedStars; i++)
        {
            Locator.TransactionForEnemyKingdom.ReportStarWonTransaction();
        }

        List<ResourceAmount> stolenResources = new List<ResourceAmount>();
        foreach (ResourceType type in new ResourceType[] { ResourceType.Lumber, ResourceType.Iron, ResourceType.Brightsteel })
        {
            stolenResources.Add(new ResourceAmount(type, RaidResources.GetStolenAmount((int)type)));
        }
        Locator.TransactionForEnemyKingdom.ReportUpdateRaidHistory(stolenResources);
    }

    protected override void OnBattleFinished()
    {
        base.OnBattleFinished();
        ExitFromDragonManualMode();
        if (FinishBattleForTutorial != null)
        {
            FinishBattleForTutorial();
        }
    }

    public int GetRaidStartsWon()
    {
        return AwardedStars;
    }

    public int GetRaidDestructionPercentage()
    {
        return DestructionPercentage;
    }

    /// <summary>
    /// A single player level cannot be changed; a raid on a player overrides this.
    /// </summary>
    public virtual void ChangeEnemy()
    {
    }

    public bool HasResourcesForChangeTown()
    {
        ResourceAmount cost = ChangeEnemyCost;
        return MyTownResources != null && MyTownResources.GetAmount(cost.resourceType) >= cost.amount;
    }
    #endregion

    #region Troops and dragons
    protected override void OnTroopAdded(TroopAtEnemyTown troop)
    {
        base.OnTroopAdded(troop);
        List<AttackableElement> otherTroops = GetOtherTroops(troop);
        foreach (ITroopInteractionForEnemyKingdom interaction in troopInteractions)
        {
            interaction.OnTroopAdded(troop, otherTroops);
        }

        DragonAtEnemyKingdom dragon = troop as DragonAtEnemyKingdom;
        if (dragon != null)
        {
            dragons.OnDragonCreated(dragon);
            if (DragonCreated != null)
            {
                DragonCreated(dragon);
            }
        }
    }

    protected override void OnTroopDead(TroopAtEnemyTown troop)
    {
        base.OnTroopDead(troop);
        List<AttackableElement> otherTroops = GetOtherTroops(troop);
        foreach (ITroopInteractionForEnemyKingdom interaction in troopInteractions)
        {
            interaction.OnTroopRemoved(troop, otherTroops);
        }

        DragonAtEnemyKingdom dragon = troop as DragonAtEnemyKingdom;
        if (dragon != null)
        {
            if (DragonDead != null)
            {
                DragonDead();
            }
            if (dragon == SelectedDragon)
            {
                ExitFromDragonManualMode();
                if (SelectedDragonDead != null)
                {
                    SelectedDragonDead();
                }
            }
        }
    }

    protected override void OnBuildingDestroyed(AttackableElement building)
    {
        base.OnBuildingDestroyed(building);
        if (BuildingDestroyDelegate != null)
        {
            BuildingDestroyDelegate();
        }
    }

    public void SelectDragon(DragonAtEnemyKingdom dragon)
    {
        if (dragon != SelectedDragon)
        {
            ExitFromDragonManualMode();
        }
        inputHelper.SelectDragon(dragon);
    }

    private void OnDragonSelected(DragonAtEnemyKingdom dragon)
    {
        if (DragonSelected != null)
        {
            DragonSelected(dragon);
        }
    }

    private void OnDragonDeselected(DragonAtEnemyKingdom dragon)
    {
        ExitFromDragonManualMode();
    }

    /// <summary>
    /// The player rides the selected dragon, if it can be ridden while the raid runs.
    /// </summary>
    public void TryEnterDragonManualMode()
    {
        DragonAtEnemyKingdom dragon = SelectedDragon;
        if (RaidIsRunning && dragon != null && dragon.CanBeRidden)
        {
            IsInDragonManualMode = true;
            if (dragons.RiderInstance != null)
            {
                dragons.RiderInstance.StartRiding(dragon);
            }
        }
    }

    public void ExitFromDragonManualMode()
    {
        IsInDragonManualMode = false;
    }

    /// <summary>
    /// A ridden dragon that can no longer be ridden (morphed or frozen) gives the rider to the next
    /// dragon that can be ridden, or ends the riding.
    /// </summary>
    public void OnDragonBecameUnrideable(DragonAtEnemyKingdom dragon)
    {
        if (!IsInDragonManualMode || dragon != SelectedDragon)
        {
            return;
        }
        DragonAtEnemyKingdom nextDragon = dragons.GetNextDragonToRide(dragon.ID);
        if (nextDragon != null && nextDragon != dragon)
        {
            SelectDragon(nextDragon);
            TryEnterDragonManualMode();
        }
        else
        {
            ExitFromDragonManualMode();
        }
    }

    /// <summary>
    /// The rider goes to the next dragon that can be ridden, when there is another.
    /// </summary>
    public void RideNextDragon()
    {
        DragonAtEnemyKingdom dragon = SelectedDragon;
        if (!IsInDragonManualMode || dragon == null || !dragons.CanChangeRiddenDragon)
        {
            return;
        }
        DragonAtEnemyKingdom nextDragon = dragons.GetNextDragonToRide(dragon.ID);
        if (nextDragon != null && nextDragon != dragon)
        {
            SelectDragon(nextDragon);
            TryEnterDragonManualMode();
        }
    }

    public List<IDragonForSkill> GetDragonsInAreaForSkills(Vector3 center, int radiusInTiles)
    {
        return dragons.GetDragonsInArea(center, radiusInTiles).ConvertAll<IDragonForSkill>(d => d);
    }

    public List<IDragonForResultsUI> GetDragonsUsed()
    {
        return dragons.GetDragonsForUI();
    }
    #endregion

    #region Input
    /// <summary>
    /// A ridden dragon takes the input; otherwise a tap selects a dragon, sets its target or moves
    /// it.
    /// </summary>
    public override void ProcessInput(ref bool wasInputConsumed)
    {
        base.ProcessInput(ref wasInputConsumed);
        if (wasInputConsumed || !RaidIsRunning)
        {
            return;
        }
        if (IsInDragonManualMode && SelectedDragonIsAlive)
        {
            SelectedDragon.ProcessInput(out wasInputConsumed);
        }
        else
        {
            inputHelper.ProcessInput(out wasInputConsumed);
        }
    }
    #endregion
}
