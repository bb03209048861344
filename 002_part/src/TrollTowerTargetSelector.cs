/*
 * Single-target selector that prefers one troop type, thieves by default. It asks for a new lock
 * when the base does, or when the locked target is not of that type. It picks the first preferred
 * troop in range, otherwise the first target in range, otherwise null.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrollTowerTargetSelector : ArmedBuildingSingleTargetSelector
{
    [SerializeField]
    private TroopType preferredTarget = TroopType.THIEF;

    protected override bool NeedsANewLockedTarget
    {
        get
        {
            if (base.NeedsANewLockedTarget)
            {
                return true;
            }
            if (CurrentLockedTarget != null && !AttackableElementTypeUtils.IsElementOfTroopType(CurrentLockedTarget, preferredTarget))
            {
                return true;
            }
            return false;
        }
    }

    protected override IAttackableElement GetLockedTarget()
    {
        List<IAttackableElement> targets = GetTargetsInRange();
        IAttackableElement prefferedTarget = targets.Find(e => AttackableElementTypeUtils.IsElementOfTroopType(e, preferredTarget));
        if(prefferedTarget != null)
        {
            return prefferedTarget;
        }
        if(targets.Count > 0)
        {
            return targets[0];
        }
        return null;
    }
}
