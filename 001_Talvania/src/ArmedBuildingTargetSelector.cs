using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chooses the targets of an armed building in a raid. Every searchIntervalInSeconds it checks
/// whether it needs a new locked target and asks its subclass for one; a change of locked target
/// is passed to the building.
/// </summary>
public abstract class ArmedBuildingTargetSelector : MonoBehaviour, IArmedBuildingTargetSelectorForEffects
{
    [SerializeField]
    private float searchIntervalInSeconds = 0.5f;

    [SerializeField]
    private List<TroopType> targetedTroopTypes = new List<TroopType> { TroopType.GROUND_TROOP, TroopType.Dragon };

    /// <summary>
    /// Raised when the list of current targets is replaced or cleared.
    /// </summary>
    public Action TargetListChanged;

    private Action<IAttackableElement> lockedTargetChangedDelegate;
    private float nextSearchTime;

    protected AttackableArmedDefensiveBuilding Parent { get; private set; }

    protected List<TroopType> TargetedTroopTypes
    {
        get { return targetedTroopTypes; }
    }

    public IAttackableElement CurrentLockedTarget { get; private set; }

    public abstract List<IAttackableElement> CurrentTargets { get; }

    public List<Vector3> CurrentTargetPositions
    {
        get { return CurrentTargets.ConvertAll(t => t.Position); }
    }

    /// <summary>
    /// A locked target is kept while it is alive and in range.
    /// </summary>
    protected virtual bool NeedsANewLockedTarget
    {
        get { return CurrentLockedTarget == null || CurrentLockedTarget.IsDead || !IsInRange(CurrentLockedTarget); }
    }

    protected abstract IAttackableElement GetLockedTarget();

    /// <summary>
    /// The delegate receives the previous locked target each time it changes.
    /// </summary>
    public void Initialize(AttackableArmedDefensiveBuilding parent, Action<IAttackableElement> lockedTargetChangedDelegate)
    {
        Parent = parent;
        this.lockedTargetChangedDelegate = lockedTargetChangedDelegate;
        nextSearchTime = 0;
    }

    public void UpdateSelection()
    {
        if (Time.time >= nextSearchTime)
        {
            nextSearchTime = Time.time + searchIntervalInSeconds;
            OnSearchTimeReached();
        }
    }

    protected virtual void OnSearchTimeReached()
    {
        if (NeedsANewLockedTarget)
        {
            SetLockedTarget(GetLockedTarget());
        }
    }

    public virtual void ClearTargets()
    {
        SetLockedTarget(null);
    }

    /// <summary>
    /// The living rival troops of the targeted types within the building's range.
    /// </summary>
    protected List<IAttackableElement> GetTargetsInRange()
    {
        return EnemyTownManager.Instance.Targets.GetTargetTroopsInBuildingRange(Parent.RivalFaction, Parent.Position, Parent.TargetSearchRangeInTiles, TargetedTroopTypes);
    }

    private bool IsInRange(IAttackableElement target)
    {
        float range = TownManager.Instance.ConvertTilesToWorldUnits(Parent.TargetSearchRangeInTiles);
        Vector3 offset = target.Position - Parent.Position;
        offset.y = 0;
        return offset.magnitude <= range;
    }

    private void SetLockedTarget(IAttackableElement target)
    {
        if (target == CurrentLockedTarget)
        {
            return;
        }
        IAttackableElement oldTarget = CurrentLockedTarget;
        CurrentLockedTarget = target;
        if (lockedTargetChangedDelegate != null)
        {
            lockedTargetChangedDelegate(oldTarget);
        }
    }
}
