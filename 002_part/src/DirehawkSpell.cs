/*
 * Brings the victim down close to one health point, then reflects the same amount onto the parent
 * dragon. The reflected damage is capped by the same formula applied to the dragon, which keeps it
 * near one point as well.
 */
using System;
using UnityEngine;

public class DirehawkSpell : ProjectileBasedSpell
{
    [SerializeField]
    private ParticleSystem receiveReflectedDamageParticles;

    protected override void OnProjectileReachedTarget(
        Projectile projectile,
        IAttackableElement victim,
        DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        AttackableElement victimElement = (AttackableElement)victim;
        // Health minus one is divided by the received damage multiplier and floored: health 101
        // with multiplier 2 gives 50.
        int hpDamage = Mathf.FloorToInt((victimElement.Health - 1) / victimElement.ReceivedDamageMultiplier);
        victimElement.TakeDamage(hpDamage, ParentDragon.DamageProducer);
        
        ReflectDamageToParent(hpDamage);
    }

    private void ReflectDamageToParent(int damageToBuilding)
    {
        int maxDamageToParent = Mathf.FloorToInt((ParentDragon.Health - 1) / ParentDragon.ReceivedDamageMultiplier);
        // Takes the smaller of the dealt damage and the dragon's own cap; a result of zero or less
        // skips both the damage and the particles.
        int actualDamageToTake = Mathf.Min(damageToBuilding, maxDamageToParent);
        if (actualDamageToTake > 0)
        {
            ParentDragon.TakeDamage(actualDamageToTake, ParentDragon.DamageProducer);
            receiveReflectedDamageParticles.Play();
        }

        // The activation is recorded after the particle duration even when nothing was reflected.
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), Helpers.GetAproxParticleSystemDuration(receiveReflectedDamageParticles));
    }
}
