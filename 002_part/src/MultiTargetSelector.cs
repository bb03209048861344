/*
 * Selector that tracks every target in range instead of locking one. Each search tick replaces the
 * list with the targets in range and notifies listeners, and clearing empties the list and
 * notifies them as well.
 */
using System.Collections.Generic;

public class MultiTargetSelector : ArmedBuildingTargetSelector
{
    private List<IAttackableElement> currentTargets = new List<IAttackableElement>();

    public override List<IAttackableElement> CurrentTargets
    {
        get { return currentTargets; }
    }

    protected override IAttackableElement GetLockedTarget()
    {
        // Returns null because this selector never locks a single target.
        return null;
    }

    protected override void OnSearchTimeReached()
    {
        base.OnSearchTimeReached();
        currentTargets = GetTargetsInRange();
        if(TargetListChanged != null)
        {
            TargetListChanged ();
        }
    }

    public override void ClearTargets()
    {
        base.ClearTargets();
        currentTargets.Clear();
        if ( TargetListChanged != null )
        {
            TargetListChanged();
        }
    }
}
