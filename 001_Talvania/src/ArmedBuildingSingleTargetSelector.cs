using System.Collections.Generic;

/// <summary>
/// A selector whose only target is the one it is locked on.
/// </summary>
public abstract class ArmedBuildingSingleTargetSelector : ArmedBuildingTargetSelector
{
    public override List<IAttackableElement> CurrentTargets
    {
        get
        {
            List<IAttackableElement> targets = new List<IAttackableElement>();
            if (CurrentLockedTarget != null)
            {
                targets.Add(CurrentLockedTarget);
            }
            return targets;
        }
    }
}
