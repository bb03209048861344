using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;
using Logger = Talvania.Utils.Logger;

/// <summary>
/// The modifiers on one building in a raid: the shields guarding it, the boosts to its damage, the
/// lowered accuracy and the time it stays disabled. Its building updates it every frame.
/// </summary>
public class BuildingStatusModifiers : IBuildingStatusModifierList
{
    private class AccuracyModifier
    {
        public float accuracy;
        public float endTime;
        public ParticleSystem missAttackParticlePrefab;
    }

    /// <summary>
    /// The building's name, for the log.
    /// </summary>
    public string parentName;

    private List<IShieldForBuilding> shields = new List<IShieldForBuilding>();
    private List<IProducedDamageMultiplierForBuilding> damageMultipliers = new List<IProducedDamageMultiplierForBuilding>();
    private List<AccuracyModifier> accuracyModifiers = new List<AccuracyModifier>();
    private float disabledTimeLeft;

    public bool IsDisabled
    {
        get { return disabledTimeLeft > 0; }
    }

    /// <summary>
    /// Product of the damage boosts on the building; 1 without any.
    /// </summary>
    public float ProducedDamageMultiplier
    {
        get
        {
            float multiplier = 1f;
            foreach (IProducedDamageMultiplierForBuilding damageMultiplier in damageMultipliers)
            {
                multiplier *= damageMultiplier.Multiplier;
            }
            return multiplier;
        }
    }

    /// <summary>
    /// Chance between 0 and 1 that an attack hits: the product of the running accuracy modifiers,
    /// 1 without any.
    /// </summary>
    public float AttackAccuracy
    {
        get
        {
            float accuracy = 1f;
            foreach (AccuracyModifier modifier in accuracyModifiers)
            {
                accuracy *= Mathf.Clamp01(modifier.accuracy);
            }
            return accuracy;
        }
    }

    /// <summary>
    /// Particles to show when an attack misses: those of the latest accuracy modifier.
    /// </summary>
    public ParticleSystem MissAttackParticlePrefab
    {
        get { return accuracyModifiers.Count > 0 ? accuracyModifiers[accuracyModifiers.Count - 1].missAttackParticlePrefab : null; }
    }

    public void Update()
    {
        if (disabledTimeLeft > 0)
        {
            disabledTimeLeft -= Time.deltaTime;
        }
        accuracyModifiers.RemoveAll(m => m.endTime <= Time.time);
    }

    #region Shields

    public void AddShield(IShieldForBuilding shield)
    {
        if (!shields.Contains(shield))
        {
            shields.Add(shield);
        }
    }

    public void RemoveShield(IShieldForBuilding shield)
    {
        shields.Remove(shield);
    }

    public List<IShieldForBuilding> GetShieldsForAttacker(IDamageProducer attacker)
    {
        return shields.FindAll(s => s.HasEffectForAttacker(attacker));
    }

    public bool HasShieldForAttacker(IDamageProducer attacker)
    {
        return shields.Exists(s => s.HasEffectForAttacker(attacker));
    }

    /// <summary>
    /// Every shield guarding against the attacker takes the whole damage.
    /// </summary>
    public void MakeShieldsAbsorbDamage(int damage, IDamageProducer attacker)
    {
        foreach (IShieldForBuilding shield in GetShieldsForAttacker(attacker))
        {
            Logger.Log("Shield absorbs " + damage + " damage for " + parentName, DebugLogType.WeaponDamage);
            shield.AbsorbDamage(damage, attacker);
        }
    }

    /// <summary>
    /// Where a shot from the attacker to the target point first meets a shield guarding against it.
    /// </summary>
    public Vector3 GetImpactShieldPosition(Vector3 targetPosition, IDamageProducer attacker)
    {
        List<IShieldForBuilding> attackerShields = GetShieldsForAttacker(attacker);
        if (attackerShields.Count == 0)
        {
            return targetPosition;
        }
        return attackerShields[0].GetIntersectionShieldPosition(targetPosition, attacker.Position);
    }

    #endregion

    #region Damage and accuracy

    public void AddProducedDamageMultiplier(IProducedDamageMultiplierForBuilding multiplier)
    {
        if (!damageMultipliers.Contains(multiplier))
        {
            damageMultipliers.Add(multiplier);
        }
    }

    public void RemoveProducedDamageMultiplier(IProducedDamageMultiplierForBuilding multiplier)
    {
        damageMultipliers.Remove(multiplier);
    }

    public void AddAttackAccuracyPctModifier(float accuracy, float duration, ParticleSystem missAttackParticlePrefab)
    {
        AccuracyModifier modifier = new AccuracyModifier();
        modifier.accuracy = accuracy;
        modifier.endTime = Time.time + duration;
        modifier.missAttackParticlePrefab = missAttackParticlePrefab;
        accuracyModifiers.Add(modifier);
    }

    #endregion

    #region Disable

    /// <summary>
    /// Keeps the building disabled for at least duration seconds from now.
    /// </summary>
    public void Disable(float duration)
    {
        disabledTimeLeft = Mathf.Max(disabledTimeLeft, duration);
    }

    /// <summary>
    /// Shields guarding against the attacker take the disable instead of the building.
    /// </summary>
    public void Disable(float duration, IDamageProducer attacker)
    {
        List<IShieldForBuilding> attackerShields = GetShieldsForAttacker(attacker);
        if (attackerShields.Count > 0)
        {
            foreach (IShieldForBuilding shield in attackerShields)
            {
                shield.AbsorbDisability(duration);
            }
        }
        else
        {
            Disable(duration);
        }
    }

    #endregion
}
