using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The targets of an armed building as its behaviour and effect see them: every target in range and
/// the one it is locked on.
/// </summary>
public interface IArmedBuildingTargetSelectorForEffects
{
    List<IAttackableElement> CurrentTargets { get; }

    List<Vector3> CurrentTargetPositions { get; }

    IAttackableElement CurrentLockedTarget { get; }

    void UpdateSelection();

    void ClearTargets();
}
