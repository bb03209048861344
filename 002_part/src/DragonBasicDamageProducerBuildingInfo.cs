/*
 * Damage-producer building info whose subtype is chosen in the inspector.
 */
using UnityEngine;

public class DragonBasicDamageProducerBuildingInfo : BasicDamageProducerBuildingInfo
{
    [SerializeField]
    private BuildingSubtype subType;

    public override int Subtype { get { return (int)subType; } }
}
