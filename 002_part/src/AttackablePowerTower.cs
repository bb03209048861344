/*
 * Booster that registers itself as a produced-damage multiplier on each damage-producing building
 * it boosts, and removes itself when the boost is taken away.
 */
using UnityEngine;

public class AttackablePowerTower : DragonAttackableBoosterBuilding, IProducedDamageMultiplierForBuilding
{
    
    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_POWERTOWER; } }

    /// <summary>
    /// Boost magnitude is a percentage added to 1, so 25 gives 1 + 25/100f = 1.25, and 100f keeps
    /// the division from truncating to 0.
    /// </summary>
    public float Multiplier { get { return 1 + BoosterBuildingBasicInfo.BoostMagnitude / 100f; } }

    protected override bool CanBoostBuilding(AttackableBuildingBase posibleTarget)
    {
        return base.CanBoostBuilding(posibleTarget) && posibleTarget is AttackableDamageProducerBuilding;
    }

    protected override void AddModifierToBuilding(AttackableBuildingBase building)
    {
        building.StatusModifierList.AddProducedDamageMultiplier(this);
    }

    protected override void RemoveModifierFromBuilding(AttackableBuildingBase building)
    {
        building.StatusModifierList.RemoveProducedDamageMultiplier(this);
    }



}
