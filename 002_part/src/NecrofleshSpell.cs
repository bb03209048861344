/*
 * Prevents a lethal hit while the timed effect is active. A cancelled hit marks a health refill as
 * pending; TryRefillHealth then restores maxHealth, ends the effect and plays the revive particles
 * and sound.
 */
using UnityEngine;

public class NecrofleshSpell : SelfStatusTimedDragonSpell
{
    [SerializeField]
    private ParticleSystem reviveParticles;

    [SerializeField]
    private AudioClip reviveSound;

    private bool hasPendingHealthRefill;

    public bool ShouldCancelDamage(int receivedDamage)
    {
        // Damage equal to current health counts as lethal as well: health 50 against damage 50 is
        // cancelled.
        return ParentDragon.Health <= receivedDamage && IsEffectActive;
    }

    public void OnDamageCancelled()
    {
        hasPendingHealthRefill = true;
    }

    public void TryRefillHealth(int maxHealth)
    {
        if (hasPendingHealthRefill)
        {
            ParentDragon.RecoverHealth(maxHealth);
            StopEffect();
            hasPendingHealthRefill = false;

            reviveParticles.Play(true);
            ParentDragon.PlaySound(reviveSound);
        }
    }
}
