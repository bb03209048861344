/*
 * Inspector data read by the ice pillar effect: a slowdown percentage limited to 0–100 in the
 * inspector, plus the damage and freeze time of the explosion applied when the pillar dies.
 */
using UnityEngine;

public class IcePillarBasicInfo : BasicDefensiveBuildingInfo, IIcePillarDataForEffect
{
    [Range(0, 100)]
    [SerializeField]
    private int freezeSlowDownPct;

    [SerializeField]
    private int finalExplosionDamage;

    [SerializeField]
    private float finalExplosionFreezeTimeInSeconds;

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_ICEPILLAR; } }
    public int FreezeSlowDownPct { get { return freezeSlowDownPct; } }
    public int FinalExplosionDamage { get { return finalExplosionDamage; } }
    public float FinalExplosionFreezeTimeInSeconds { get { return finalExplosionFreezeTimeInSeconds; } }
}
