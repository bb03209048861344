/*
 * Base class for spells that run a timed effect on their own dragon. StartEffect plays particles
 * and sets the timer to the spell duration, Update counts it down every frame, and StopEffect
 * clears it, stops the particles and records the activation. StopEffect runs either on expiry or
 * when a subclass ends the effect early.
 */
using UnityEngine;

public abstract class SelfStatusTimedDragonSpell : DragonSpell
{
    [SerializeField]
    private ParticleSystem activeEffectParticles;

    /// <summary>
    /// The effect is active while this is above zero; StopEffect sets it to 0.
    /// </summary>
    private float effectTimeLeft;

    public bool IsEffectActive
    {
        get { return effectTimeLeft > 0; }
    }

    protected override void StartEffect()
    {
        base.StartEffect();

        activeEffectParticles.Play();
        effectTimeLeft = ParentDragon.SpellData.DurationInSeconds;
    }

    protected void StopEffect()
    {
        effectTimeLeft = 0;
        activeEffectParticles.Stop();
        
        RecordSkillActivated();
    }

    protected override void Update()
    {
        base.Update();

        if (IsEffectActive)
        {
            effectTimeLeft -= Time.deltaTime;
            // Checked again after the decrement, so StopEffect runs only on the frame the time
            // crosses zero.
            if (!IsEffectActive)
            {
                StopEffect();
            }
        }
    }
}
