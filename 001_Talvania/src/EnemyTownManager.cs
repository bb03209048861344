using System;
using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

/// <summary>
/// Manager of a raid on an enemy town. It loads the defender's town, keeps every element of the
/// raid as a target, and runs the raid: it starts, the attacker wins stars by destroying, and it
/// finishes when the time is up, when nothing is left to fight with or to destroy, or on retreat.
/// </summary>
public abstract class EnemyTownManager : TownManager
{
    #region Members
    private EnemyTownManagerSettings settings;
    private AttackableElementsInTown targets;
    private SpawnableUnitsManager spawnableUnitsManager = new SpawnableUnitsManager();
    private RaidResources raidResources = new RaidResources();

    private List<AttackableElement> buildingsToDestroy = new List<AttackableElement>();
    private List<TroopAtEnemyTown> troopsInRaid = new List<TroopAtEnemyTown>();
    private int destroyedBuildingsCount;
    private float raidStartTime = -1;
    private float raidEndTime = -1;

    /// <summary>
    /// Called when the raid finishes; the flag says whether a chest is waiting for the attacker.
    /// </summary>
    public event Action<bool> BattleFinished;
    #endregion

    #region Properties
    public static new EnemyTownManager Instance
    {
        get { return TownManager.Instance as EnemyTownManager; }
    }

    /// <summary>
    /// The settings of the scene; a scene without them gets the default ones on this object.
    /// </summary>
    protected EnemyTownManagerSettings Settings
    {
        get
        {
            if (settings == null)
            {
                settings = FindObjectOfType<EnemyTownManagerSettings>();
            }
            if (settings == null)
            {
                settings = gameObject.AddComponent<EnemyTownManagerSettings>();
            }
            return settings;
        }
    }

    public IReplayEventRecorder ReplayEventRecorder { get; private set; }

    public ITargetSelectorForTroops Targets
    {
        get { return targets; }
    }

    public SpawnableUnitsManager SpawnableUnitsManager
    {
        get { return spawnableUnitsManager; }
    }

    public RaidResources RaidResources
    {
        get { return raidResources; }
    }

    public AttackState CurrentState { get; protected set; }

    public bool RaidIsRunning
    {
        get { return CurrentState == AttackState.Running || CurrentState == AttackState.Continuing; }
    }

    /// <summary>
    /// The defender's villagers run to hide once the raid starts.
    /// </summary>
    public bool ShouldVillagersRunToHide
    {
        get { return RaidIsRunning; }
    }

    /// <summary>
    /// The defender's main building, the castle; destroying it wins a star.
    /// </summary>
    public AttackableBuildingBase MainBuilding { get; private set; }

    /// <summary>
    /// Particles of the resources stolen from buildings; none by default.
    /// </summary>
    public virtual IStealResourceEffects StealResourceEffects
    {
        get { return null; }
    }

    /// <summary>
    /// The player's resources, as they were brought to the raid.
    /// </summary>
    public override ResourceContainer MyTownResources
    {
        get { return LevelLoader.Instance.DataForRaid.myTownResources; }
    }

    protected override TownLoadingData TownLoadingData
    {
        get { return LevelLoader.Instance.DataForRaid.townLoadingData; }
    }

    /// <summary>
    /// Seconds since the raid started, stopped at its end; 0 before it starts.
    /// </summary>
    public float ElapsedTimeInSeconds
    {
        get
        {
            if (raidStartTime < 0)
            {
                return 0;
            }
            return (raidEndTime >= 0 ? raidEndTime : Time.time) - raidStartTime;
        }
    }

    public float TimeLeftInSeconds
    {
        get { return Mathf.Max(0, Settings.RaidDurationInSeconds - ElapsedTimeInSeconds); }
    }

    /// <summary>
    /// Share of the defender's buildings destroyed, walls left out, from 0 to 100.
    /// </summary>
    public int DestructionPercentage
    {
        get
        {
            if (buildingsToDestroy.Count == 0)
            {
                return 0;
            }
            return destroyedBuildingsCount * 100 / buildingsToDestroy.Count;
        }
    }

    /// <summary>
    /// One star for destroying the share of the settings, one for the main building and one for
    /// destroying everything.
    /// </summary>
    public int AwardedStars
    {
        get
        {
            int stars = 0;
            if (buildingsToDestroy.Count > 0 && DestructionPercentage >= Settings.DestructionPctForFirstStar)
            {
                stars++;
            }
            if (MainBuilding != null && MainBuilding.IsDead)
            {
                stars++;
            }
            if (buildingsToDestroy.Count > 0 && destroyedBuildingsCount == buildingsToDestroy.Count)
            {
                stars++;
            }
            return stars;
        }
    }

    /// <summary>
    /// Whether a chest waits for the attacker when the raid finishes.
    /// </summary>
    protected virtual bool HasAChest
    {
        get { return false; }
    }

    public bool IsRaidFinished
    {
        get { return CurrentState == AttackState.Win || CurrentState == AttackState.Lose || CurrentState == AttackState.Idle; }
    }
    #endregion

    #region Unity Events
    protected override void Awake()
    {
        base.Awake();
        CurrentState = AttackState.StartUp;
        targets = CreateTargets();
        ReplayEventRecorder = CreateReplayEventRecorder();
    }

    protected override void Update()
    {
        base.Update();
        if (RaidIsRunning)
        {
            UpdateRaid();
        }
    }
    #endregion

    #region Creation
    protected virtual AttackableElementsInTown CreateTargets()
    {
        return new AttackableElementsInTown();
    }

    /// <summary>
    /// Raids are not recorded unless a subclass records them.
    /// </summary>
    protected virtual IReplayEventRecorder CreateReplayEventRecorder()
    {
        return new DummyReplayEventRecorder();
    }

    protected virtual bool IsMainBuilding(AttackableBuildingBase building)
    {
        return false;
    }
    #endregion

    #region Loading
    protected override void OnTownElementsInstantiated()
    {
        base.OnTownElementsInstantiated();
        Logger.Log("Enemy town loaded with " + buildingsToDestroy.Count + " buildings to destroy", DebugLogType.Raid);
        OnTownReadyForRaid();
    }

    /// <summary>
    /// The raid starts as soon as the town is loaded; a subclass may wait first.
    /// </summary>
    protected virtual void OnTownReadyForRaid()
    {
        StartRaid();
    }
    #endregion

    #region Elements
    /// <summary>
    /// Called by every element of the raid once it is loaded: it gets its HUD and becomes a target,
    /// a defender's building counts for the destruction, and the attacker's troops are followed.
    /// </summary>
    public void OnElementLoaded(AttackableElement element)
    {
        if (Locator.UIForEnemyTown != null)
        {
            element.HudUnit = Locator.UIForEnemyTown.CreateHud(element);
        }

        targets.Add(element);

        if (element.Faction == Faction.Enemy && element.ElementType != ElementType.Troop && !AttackableElementTypeUtils.IsElementOfBuildingType(element, BuildingType.Wall))
        {
            buildingsToDestroy.Add(element);
        }

        AttackableBuildingBase building = element as AttackableBuildingBase;
        if (building != null && IsMainBuilding(building))
        {
            MainBuilding = building;
        }

        TroopAtEnemyTown troop = element as TroopAtEnemyTown;
        if (troop != null)
        {
            troopsInRaid.Add(troop);
            OnTroopAdded(troop);
        }
    }

    /// <summary>
    /// Called by every element of the raid when it dies.
    /// </summary>
    public void OnElementDead(AttackableElement element)
    {
        targets.Remove(element);

        if (buildingsToDestroy.Contains(element))
        {
            destroyedBuildingsCount++;
            OnBuildingDestroyed(element);
        }

        TroopAtEnemyTown troop = element as TroopAtEnemyTown;
        if (troop != null)
        {
            troopsInRaid.Remove(troop);
            OnTroopDead(troop);
        }
    }

    /// <summary>
    /// A fallen wall leaves the town's walls, and its neighbours rebuild their connections.
    /// </summary>
    public void OnBlockingDestroy(BasicBuildingInfo blockingBuilding)
    {
        RemoveBlockingBuild(blockingBuilding);
    }

    protected virtual void OnTroopAdded(TroopAtEnemyTown troop)
    {
        if (CurrentState == AttackState.PreRaid)
        {
            StartRaid();
        }
    }

    protected virtual void OnTroopDead(TroopAtEnemyTown troop)
    {
    }

    protected virtual void OnBuildingDestroyed(AttackableElement building)
    {
        if (CurrentState == AttackState.Running && AwardedStars > 0)
        {
            CurrentState = AttackState.Continuing;
        }
    }

    /// <summary>
    /// The attacker's troops alive in the raid, other than the given one.
    /// </summary>
    protected List<AttackableElement> GetOtherTroops(TroopAtEnemyTown troop)
    {
        List<AttackableElement> others = new List<AttackableElement>();
        foreach (TroopAtEnemyTown other in troopsInRaid)
        {
            if (other != troop && !other.IsDead)
            {
                others.Add(other);
            }
        }
        return others;
    }
    #endregion

    #region Raid
    protected void StartRaid()
    {
        if (CurrentState != AttackState.StartUp && CurrentState != AttackState.PreRaid)
        {
            return;
        }
        CurrentState = AttackState.Running;
        raidStartTime = Time.time;
        Logger.Log("Raid started", DebugLogType.Raid);
        ReportRaidStart();
    }

    protected virtual void ReportRaidStart()
    {
    }

    private void UpdateRaid()
    {
        if (TimeLeftInSeconds <= 0)
        {
            FinishBattle();
        }
        else if (buildingsToDestroy.Count > 0 && destroyedBuildingsCount == buildingsToDestroy.Count)
        {
            FinishBattle();
        }
        else if (!HasUnitsLeft)
        {
            FinishBattle();
        }
    }

    /// <summary>
    /// Whether the attacker still has a living unit in the raid or one to place.
    /// </summary>
    protected virtual bool HasUnitsLeft
    {
        get
        {
            if (troopsInRaid.Exists(t => !t.IsDead))
            {
                return true;
            }
            return SpawnableUnitsManager.AvailableUnitsInfo.Exists(u => u.CanSpawnMoreUnits);
        }
    }

    /// <summary>
    /// Ends the raid, keeping what was won so far.
    /// </summary>
    public void EndBattle()
    {
        FinishBattle();
    }

    public void RetreatBattle()
    {
        Logger.Log("Retreat from the raid", DebugLogType.Raid);
        FinishBattle();
    }

    /// <summary>
    /// Ends the raid once: the state tells whether a star was won, the replay is closed, the
    /// stolen resources join the player's and the results are reported.
    /// </summary>
    protected void FinishBattle()
    {
        if (IsRaidFinished)
        {
            return;
        }
        if (raidStartTime < 0)
        {
            raidStartTime = Time.time;
        }
        raidEndTime = Time.time;
        CurrentState = AwardedStars > 0 ? AttackState.Win : AttackState.Lose;
        Logger.Log("Raid finished with " + AwardedStars + " stars and " + DestructionPercentage + "% destroyed", DebugLogType.Raid);

        ReplayEventRecorder.RecordRaidEnd();
        AddStolenResourcesToMyTown();
        ReportBattleResults();
        OnBattleFinished();

        if (BattleFinished != null)
        {
            BattleFinished(HasAChest);
        }
    }

    protected virtual void OnBattleFinished()
    {
    }

    protected virtual void ReportBattleResults()
    {
    }

    private void AddStolenResourcesToMyTown()
    {
        ResourceContainerForRaid myResources = LevelLoader.Instance.DataForRaid.myTownResources;
        if (myResources == null)
        {
            return;
        }
        ResourceAmountContainer stolen = new ResourceAmountContainer();
        for (int resourceType = 0; resourceType < 6; resourceType++)
        {
            stolen.SetAmount(resourceType, RaidResources.GetStolenAmount(resourceType));
        }
        myResources.AddBattleStolenResources(stolen);
    }

    /// <summary>
    /// The raid is over for good: the player goes back to the own town through a new session.
    /// </summary>
    public void LoadMyTownAfterRaid()
    {
        CurrentState = AttackState.Idle;
        Locator.Transactions.ForceTransactionReport();
        LevelLoader.Instance.LoadStartSessionScene();
    }
    #endregion
}
