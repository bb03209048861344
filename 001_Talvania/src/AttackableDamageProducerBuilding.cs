using UnityEngine;

/// <summary>
/// An armed defence that damages its targets; boosts from power towers raise its damage.
/// </summary>
public abstract class AttackableDamageProducerBuilding : AttackableArmedDefensiveBuilding
{
    protected BasicDamageProducerBuildingInfo BasicDamageProducerBuildingInfo
    {
        get { return BasicInfo as BasicDamageProducerBuildingInfo; }
    }

    /// <summary>
    /// Damage of one attack with the boosts on the building: 60 with a 1.25 boost gives 75.
    /// </summary>
    public override int ProducedDamage
    {
        get { return Mathf.RoundToInt(BasicDamageProducerBuildingInfo.DamagePerAttack * StatusModifiers.ProducedDamageMultiplier); }
    }
}
