/*
 * Damage-producing building with a fixed shackle peak subtype whose behavior comes from an
 * inspector-assigned component.
 */
using UnityEngine;

public class AttackableShacklePeak : AttackableDamageProducerBuilding
{
    [SerializeField]
    private BasicBehaviorForShacklePeak basicBehavior;

    protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get { return basicBehavior; }
    }

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_SHACKLEPEAK; } }
}
