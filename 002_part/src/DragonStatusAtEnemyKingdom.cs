/*
 * Tracks the conditions on one raiding dragon and answers whether it can move, die, be targeted,
 * be ridden or use skills, and which damage and speed multipliers apply. Timed effects live in a
 * DragonStatusModifiers list that Update counts down each frame, stopping their particles when
 * they expire. Trap and slowdowns are non-timed statuses that are added and removed by explicit
 * calls. Initialize must run first, since particle instances are parented to the transform it
 * stores.
 */
using System;
using System.Collections.Generic;
using Talvania.Utils;
using UnityEngine;
using Logger = Talvania.Utils.Logger;

[Serializable]
public class DragonStatusAtEnemyKingdom : IDragonStatusForSkills
{
    private Transform parentTransformForParticles;
    private string parentName;

    private ParticlesForStatusIndication particles = new ParticlesForStatusIndication();
    private DragonStatusModifiers modifiers = new DragonStatusModifiers();
    private NonTimedBooleanDragonStatus trapStatus = new NonTimedBooleanDragonStatus();
    private NonTimedAccumulableDragonStatus speedMultiplierStatus = new NonTimedAccumulableDragonStatus();

    public bool IsMorphed { get; set; }
    public bool CanMove { get { return !trapStatus.IsActive && !modifiers.HasModifier(DragonStatusModifierType.Frozen); } }
    public bool CanDie { get { return !modifiers.HasModifier(DragonStatusModifierType.DeadDisallowed); } }
    public bool CanBeTargeted { get { return !modifiers.HasModifier(DragonStatusModifierType.Untargetable); } }
    public float ReceivedDamageMultiplier { get { return modifiers.ReceivedDamageMultiplier; } }
    /// <summary>
    /// Multiplies the timed and non-timed factors. For example, a timed 0.5 and a slowdown of 0.8
    /// give 0.4.
    /// </summary>
    public float MovementSpeedMultiplier { get { return modifiers.MovementSpeedMultiplier * speedMultiplierStatus.MagnitudeAsMultiplier; } }
    public bool CanBeRidden { get { return !IsDisabled; } }

    /// <summary>
    /// A morphed or frozen dragon can neither be ridden nor use any skill.
    /// </summary>
    private bool IsDisabled { get { return IsMorphed || modifiers.HasModifier(DragonStatusModifierType.Frozen); } }

    public void Initialize(string parentName, Transform parentTransformForParticles)
    {
        this.parentTransformForParticles = parentTransformForParticles;
        this.parentName = parentName;
    }

    public void SetTrapped(ParticleSystem particlesPrefab)
    {
        // The trap is an on/off status, so its magnitude is passed as 0.
        AddNonTimedStatus(trapStatus, particlesPrefab, 0, "Trap");
    }

    public void ReleaseFromTrap()
    {
        RemoveNonTimedStatus(trapStatus, 0, "Trap");
    }

    public void AddMovementSpeedMultiplier(ParticleSystem particlesPrefab, float speedMultiplier)
    {
        AddNonTimedStatus(speedMultiplierStatus, particlesPrefab, speedMultiplier, "Slowdown");
    }

    public void RemoveMovementSpeedMultiplier(float speedMultiplier)
    {
        RemoveNonTimedStatus(speedMultiplierStatus, speedMultiplier, "Slowdown");
    }

    /// <summary>
    /// A particle instance is created only on the first activation, so stacked slowdowns share one
    /// effect, made from the first prefab.
    /// </summary>
    private void AddNonTimedStatus(NonTimedDragonStatus status, ParticleSystem particlesPrefab, float magnitude, string statusNameForLog)
    {
        if (status.IsActive == false)
        {
            status.ParticleInstance = particles.ActivateInstance(particlesPrefab, parentTransformForParticles);
        }

        status.Add(magnitude);
        Logger.Log(parentName + " non timed status activated: " + statusNameForLog + " - " + magnitude, DebugLogType.DragonsEnemyKingdom);
    }

    /// <summary>
    /// Does nothing when the status is inactive. Particles are freed only when the last stack is
    /// removed.
    /// </summary>
    private void RemoveNonTimedStatus(NonTimedDragonStatus status, float magnitude, string statusNameForLog)
    {
        if (status.IsActive)
        {
            status.Remove(magnitude);

            if (status.IsActive == false)
            {
                particles.FreeAndDeactivateInstance(status.ParticleInstance);
                status.ParticleInstance = null;
            }

            Logger.Log(parentName + " non timed status deactivated: " + statusNameForLog + " - " + magnitude, DebugLogType.DragonsEnemyKingdom);
        }
    }

    /// <summary>
    /// Cancelled freeze modifiers are removed, with their particles, on the next Update.
    /// </summary>
    public void OnParentDead()
    {
        ReleaseFromTrap();
        modifiers.CancelModifiers(DragonStatusModifierType.Frozen);
    }

    public void AddReceivedDamageReductionPct(int pct, float duration, ParticleSystem particlesPrefab)
    {
        // Converts a percentage reduction into a multiplier; for example, 30 gives 0.7.
        float multiplier = (100 - pct) / 100f;
        AddModifier(DragonStatusModifierType.ReceivedDamageMultiplier, multiplier, duration, particlesPrefab);
    }

    public void AddModifier(DragonStatusModifierType type, float duration, ParticleSystem particlesPrefab)
    {
        AddModifier(type, 0, duration, particlesPrefab);
    }

    public void AddModifier(DragonStatusModifierType type, float magnitude, float duration, ParticleSystem particlesPrefab)
    {
        // Each timed modifier gets its own particle instance, which is freed when that modifier
        // expires.
        ParticleSystem particles = this.particles.ActivateInstance(particlesPrefab, parentTransformForParticles);
        DragonStatusModifierParams param = new DragonStatusModifierParams(type, magnitude, duration, particles);
        modifiers.Add(param);
        LogAddedModifier(type, magnitude, duration);
    }

    private void LogAddedModifier(DragonStatusModifierType type, float magnitude, float duration)
    {
        string magnitudeString = magnitude != 0 ? " (" + magnitude + ")" : string.Empty;
        string modifierString = parentName + " got " + type + magnitudeString + ", set for " + duration + " seconds";
        Logger.Log(modifierString, DebugLogType.DragonsEnemyKingdom);
    }

    public void Update()
    {
        List<ParticleSystem> freedParticles = new List<ParticleSystem>();
        modifiers.Update(out freedParticles);

        foreach (ParticleSystem particles in freedParticles)
        {
            this.particles.FreeAndStopInstance(particles);
        }
    }

    /// <summary>
    /// Rounds up after applying the summed increment. For example, damage 45 with +10% gives 49.5,
    /// which becomes 50.
    /// </summary>
    public int AdjustProducedDamage(int damage)
    {
        int damageIncrement = modifiers.ProducedDamageIncrementPct;
        return Mathf.CeilToInt(damage * (100 + damageIncrement) / 100f);
    }

    /// <summary>
    /// Morph or freeze blocks skills in every mode, and Automatic mode is also blocked while the
    /// dragon is untargetable. Otherwise, including in Manual and Death modes, the result is true.
    /// </summary>
    public bool CanUseSkills(DragonMode mode)
    {
        if (IsDisabled)
        {
            return false;
        }

        if (mode == DragonMode.Automatic)
        {
            return CanBeTargeted;
        }

        return true;
    }

    /// <summary>
    /// Using a skill manually ends the untargetable state; the cancelled modifiers are removed on
    /// the next Update.
    /// </summary>
    public void OnSkillActivatedManually()
    {
        modifiers.CancelModifiers(DragonStatusModifierType.Untargetable);
        Logger.Log("Status cancelled: " + DragonStatusModifierType.Untargetable, DebugLogType.DragonsEnemyKingdom);
    }
}
