/*
 * Burns the ground under the parent dragon once per timer interval for the spell duration while
 * particles play. Update drives the timer; when it finishes, or when the parent dies, EndEffect
 * stops the particles, drops the timer and records the activation.
 */
using UnityEngine;

public class EmberonSpell : DragonSpell
{
    [SerializeField]
    private ParticleSystem activeEffectParticles;

    /// <summary>
    /// Non-null only while the effect runs; Update ignores the spell otherwise.
    /// </summary>
    private IntervalTimer effectPerSecond;

    protected override void StartEffect()
    {
        base.StartEffect();
        
        activeEffectParticles.Play();
        
        effectPerSecond = new IntervalTimer(1.0f, ParentDragon.SpellData.DurationInSeconds);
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
            // Damage is dealt on interval ticks only, not every frame.
            DoDamage();
        }
        
        if (hasFinished)
        {
            EndEffect();
        }
    }

    private void EndEffect()
    {
        activeEffectParticles.Stop();
        effectPerSecond = null;

        RecordSkillActivated();
    }

    private void DoDamage()
    {
        Vector3 focusPos = ParentDragon.CenterPosition;
        // Zeroing y centres the area damage on the ground below the flying dragon.
        focusPos.y = 0;
        InflictDamageInArea(focusPos);
    }

    public override void OnParentDead()
    {
        base.OnParentDead();
        
        EndEffect();
    }
}
