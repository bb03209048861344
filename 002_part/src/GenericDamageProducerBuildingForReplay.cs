/*
 * Concrete replayed damage-producing building: the serialized behaviour and subtype configure the
 * armed building base per building.
 */
using UnityEngine;

public class GenericDamageProducerBuildingForReplay : DamageProducerBuildingForReplay
{
    [SerializeField]
    private BasicBehaviorForDamageProducerBuilding basicBehavior;

    protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get
        {
            return basicBehavior;
        }
    }

    [SerializeField]
    protected BuildingSubtype subtype;

    public override int Subtype
    {
        get
        {
            return (int)subtype;
        }
    }
}
