using UnityEngine;

/// <summary>
/// Where an attack on an element lands and how: projectiles fly to the target position, and the
/// impact type picks the impact effects.
/// </summary>
public class DataForReceivingAttack
{
    public Vector3 targetPositionForProjectiles;
    public ImpactType impactType = ImpactType.Direct;
}
