/*
 * Polymorph tower info with a fixed subtype and the inspector-set duration the tower copies into
 * its effect.
 */
using UnityEngine;

public class PolymorphTowerBasicInfo : BasicDefensiveBuildingInfo
{
    [SerializeField]
    private float polymorphDurationInSeconds;

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_POLYMORPHTOWER; } }
    public float PolymorphDurationInSeconds { get { return polymorphDurationInSeconds; } }
}
