/*
 * Strikes the parent dragon's current target. A target with indirect impact is damaged and
 * disabled once. Otherwise every rival in a sphere around the target is disabled, and an interval
 * timer then damages whatever is inside that sphere once per interval for the spell duration. The
 * activation is recorded after the spell duration whichever branch ran.
 */
using System;
using UnityEngine;

public class DawnbreakerSpell : DragonSpell
{
    public override bool CanBeActivatedNow
    {
        get
        {
            // The effect is centred on the current target, so activation also requires one.
            return base.CanBeActivatedNow && ParentDragon.CurrentTarget != null;
        }
    }

    [SerializeField]
    private ParticleSystem particlesForTargetPrefab;

    [SerializeField]
    private Vector3 particlesOffsetFromTarget;

    private ParticleSystem particlesForTarget;
    /// <summary>
    /// Captured once at StartEffect, so later damage ticks hit the area where the target stood,
    /// even if it has moved or died since.
    /// </summary>
    private Vector3 effectCenter;
    /// <summary>
    /// Non-null only while the area damage-over-time runs; Update ticks it.
    /// </summary>
    private IntervalTimer effectPerSecond;

    public override void Initialize(IDragonForSkill parentDragon)
    {
        base.Initialize(parentDragon);

        // One particle instance per spell, created here and repositioned on every activation.
        particlesForTarget = (ParticleSystem)Instantiate(particlesForTargetPrefab);
    }
    
    protected override void StartEffect()
    {
        base.StartEffect();
        
        // Without a target nothing is applied, yet the activation is still recorded after the
        // duration.
        if (ParentDragon.CurrentTarget != null)
        {
            effectCenter = ParentDragon.CurrentTarget.Position;
            ApplyEffect();
            ShowActivationVisualEffects();
        }
        
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
    }

    private void ApplyEffect()
    {
        if (ParentDragon.CurrentTarget.GetDataForReceivingAttack(ParentDragon.DamageProducer).impactType == ImpactType.Indirect)
        {
            InflictDamage(ParentDragon.CurrentTarget);
            DisableElement(ParentDragon.CurrentTarget);
        }
        else
        {
            // In this branch the victims are disabled up front and only damaged later by the timer
            // ticks, not at impact.
            DisableVictims();
            effectPerSecond = new IntervalTimer(1.0f, ParentDragon.SpellData.DurationInSeconds);
        }
    }
    
    private void ShowActivationVisualEffects()
    {
        particlesForTarget.transform.position = effectCenter + particlesOffsetFromTarget;
        particlesForTarget.Play();
        EnemyKingdomCameraBehavioursController.Instance.Shake(0.75f);
    }

    private System.Collections.Generic.List<AttackableElement> GetVictims()
    {
        int effectSpan = ParentDragon.SpellAreaOfEffectInTiles; 
        // The area is queried again on every call, so each tick damages whoever is in range at
        // that moment.
        return EnemyKingdomManager.Instance.Targets.GetElementsInSphere(ParentDragon.RivalFaction, effectCenter, effectSpan);
    }

    private void DisableVictims()
    {
        foreach (AttackableElement victim in GetVictims())
        {
            DisableElement(victim);
        }
    }

    private void DoDamageToVictims()
    {
        foreach (AttackableElement victim in GetVictims())
        {
            InflictDamage(victim);
        }
    }
    
    protected override void Update()
    {
        base.Update();
        
        if (effectPerSecond != null)
        {
            UpdateEffectPerSecond();
        }
    }

    private void UpdateEffectPerSecond()
    {
        bool hasFinished;
        bool hasJustIntervaled;
        effectPerSecond.Update(out hasFinished, out hasJustIntervaled);

        if (hasJustIntervaled)
        {
            DoDamageToVictims();
        }
        
        if (hasFinished)
        {
            // Dropping the timer ends the ticking in Update.
            effectPerSecond = null;
        }
    }
}
