using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What other elements may change on a building in a raid: shields, damage boosts, accuracy and
/// disables.
/// </summary>
public interface IBuildingStatusModifierList
{
    void AddShield(IShieldForBuilding shield);

    void RemoveShield(IShieldForBuilding shield);

    List<IShieldForBuilding> GetShieldsForAttacker(IDamageProducer attacker);

    void AddProducedDamageMultiplier(IProducedDamageMultiplierForBuilding multiplier);

    void RemoveProducedDamageMultiplier(IProducedDamageMultiplierForBuilding multiplier);

    void AddAttackAccuracyPctModifier(float accuracy, float duration, ParticleSystem missAttackParticlePrefab);

    void Disable(float duration);

    void Disable(float duration, IDamageProducer attacker);
}
