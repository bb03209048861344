/*
 * Damage-producing building whose behavior component and subtype both come from inspector fields,
 * with the base class reading the behavior through BasicBehavior.
 */
using UnityEngine;

public class AttackableGenericDamageProducerBuilding : AttackableDamageProducerBuilding
{
    [SerializeField]
    private BasicBehaviorForDamageProducerBuilding basicBehavior;

    [SerializeField]
    protected BuildingSubtype subType;


    protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get { return basicBehavior; }
    }

    public override int Subtype { get { return (int)subType; } }
}
