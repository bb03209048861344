/*
 * Holds at most one locked target for a replayed armed building and drops it when it leaves range,
 * or when it is a dragon that has died. Initialize must run before UpdateSelection, because the
 * range and the building transform come from it. SetTarget stores the previous target in OldTarget
 * before replacing it, and passes that previous target to the optional callback. CurrentTargets
 * and CurrentTargetPositions build a new list on every read, with zero or one element taken from
 * the locked target.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ArmedBuildingTargetSelectorForReplay : IArmedBuildingTargetSelectorForEffects
{
    private Action<IAttackableElement> changeTargetDelegate;
    private float range;
    private Transform parentTransform;

    public IAttackableElement OldTarget { get; private set; }

    public List<Vector3> CurrentTargetPositions
    {
        get
        {
            List<Vector3> result = new List<Vector3>();
            foreach (IAttackableElement currentTarget in CurrentTargets)
            {

                // A null target would only appear if CurrentTargets returned one; this check keeps
                // positions from being read off null.
                if (currentTarget != null)
                {
                    result.Add(currentTarget.Position);
                }
            }
            return result;
        }
    }

    public List<IAttackableElement> CurrentTargets
    {
        get
        {
            List<IAttackableElement> result = new List<IAttackableElement>();
            if (CurrentLockedTarget != null)
            {
                result.Add(CurrentLockedTarget);
            }
            return result;
        }
    }

    public IAttackableElement CurrentLockedTarget
    {
        get;
        private set;
    }

    public void Initialize(int rangeInTiles, Transform parentTransform, Action<IAttackableElement> changeTargetDelegate)
    {
        this.parentTransform = parentTransform;
        // One extra tile is added before conversion: for rangeInTiles 3, four tiles are converted
        // to world units.
        this.range = TownManager.Instance.ConvertTilesToWorldUnits(rangeInTiles + 1);
        this.changeTargetDelegate = changeTargetDelegate;
    }

    public void SetTarget(IAttackableElement target)
    {
        OldTarget = CurrentLockedTarget;
        CurrentLockedTarget = target;
        if (changeTargetDelegate != null)
        {
            // The callback receives the replaced target, not the new one.
            changeTargetDelegate(OldTarget);
        }
    }

    public void UpdateSelection()
    {
        // A dead target skips the range check, so it is never dropped for distance.
        if (CurrentLockedTarget != null && !CurrentLockedTarget.IsDead)
        {
            CheckTargetRange();
        }
        // Of the dead targets, only a DragonAtReplayKingdom is cleared; any other dead target
        // stays locked.
        if (CurrentLockedTarget as DragonAtReplayKingdom != null && CurrentLockedTarget.IsDead)
        {
            SetTarget(null);
        }
    }

    private void CheckTargetRange()
    {
        // The distance is measured in world units, the same units as range.
        float distanceToTarget = Vector3.Distance(parentTransform.position, CurrentLockedTarget.Position);
        if (distanceToTarget > range)
        {
            SetTarget(null);
        }
    }

    public void ClearTargets()
    {
    }
}
