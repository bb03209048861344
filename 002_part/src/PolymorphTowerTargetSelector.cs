/*
 * Single-target selector for dragons that are not yet morphed. It asks for a new lock when the
 * base does, or when the locked target is not a dragon or is already morphed, and then picks the
 * first unmorphed dragon in range.
 */
using UnityEngine;
using System.Collections.Generic;

public class PolymorphTowerTargetSelector : ArmedBuildingSingleTargetSelector
{
    protected override bool NeedsANewLockedTarget
    {
        get
        {
            if (base.NeedsANewLockedTarget)
            {
                return true;
            }
            if (CurrentLockedTarget != null && !IsGooodTarget(CurrentLockedTarget))
            {
                return true;
            }
            return false;
        }
    }

    private bool IsGooodTarget(IAttackableElement element)
    {
        DragonAtEnemyKingdom dragon = element as DragonAtEnemyKingdom;
        if (dragon != null)
        {
            return !dragon.Status.IsMorphed;
        }
        return false;
    }

    protected override IAttackableElement GetLockedTarget()
    {
        List<IAttackableElement> targets = GetTargetsInRange();
        // Find returns null when no target in range qualifies.
        return targets.Find(e => IsGooodTarget(e));
    }
}
