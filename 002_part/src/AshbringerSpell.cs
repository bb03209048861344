/*
 * Chains damage between rival targets. Each direct projectile hit damages the victim, records it
 * in alreadyDamagedTargets, and fires a new projectile from just above it at a random rival in a
 * sphere of radius 3 that has not been hit yet. The recorded list is shared across the whole
 * chain. It is cleared on activation and when the chain ends, either at the bounce limit or when
 * no unhit rival is in range, and the activation is recorded at that point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AshbringerSpell : ProjectileBasedSpell
{
    [SerializeField]
    private int maxBounceCount = 4;

    /// <summary>
    /// Holds every victim already hit in the current chain, so no bounce returns to the same
    /// element.
    /// </summary>
    private List<AttackableElement> alreadyDamagedTargets = new List<AttackableElement>();

    protected override int ProjectileCountForPool
    {
        // A fixed pool size of 5 projectiles, independent of troop count.
        get { return 5; }
    }

    protected override void OnProjectileReachedTarget(
        Projectile projectile,
        IAttackableElement victim,
        DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        AttackableElement victimElement = (AttackableElement)victim;

        InflictDamage(victimElement);

        // Only direct impacts continue the chain; an indirect impact damages the victim and stops
        // there without recording the activation.
        if (targetData.impactType == ImpactType.Direct)
        {
            CheckBounce(projectile, victimElement);
        }
    }

    private void CheckBounce(Projectile projectile, AttackableElement lastVictim)
    {
        // With maxBounceCount 4, hits one to four are recorded and each bounces on; the fifth hit
        // finds Count == 4 and ends the chain, so at most five elements are damaged.
        if (alreadyDamagedTargets.Count < maxBounceCount)
        {
            alreadyDamagedTargets.Add(lastVictim);
            Bounce(projectile, lastVictim);
        }
        else
        {
            FinishBounce();
        }
    }

    private void Bounce(Projectile projectile, AttackableElement lastVictim)
    {
        // The next projectile starts one unit above the last victim rather than at its base.
        Vector3 from = lastVictim.Position + new Vector3(0, 1, 0);
        AttackableElement nextVictim = GetNextVictim(lastVictim);

        if (nextVictim != null)
        {
            ShotProjectile(from, nextVictim);
        }
        else
        {
            FinishBounce();
        }
    }

    private void FinishBounce()
    {
        alreadyDamagedTargets.Clear();

        RecordSkillActivated();
    }

    public override void OnActivated()
    {
        base.OnActivated();

        alreadyDamagedTargets.Clear();
    }

    private AttackableElement GetNextVictim(AttackableElement lastVictim)
    {
        List<AttackableElement> targetsInRange = GetTargetsInRangeOfBouncing(lastVictim);

        // The last victim was added to the list just before this call, so it is excluded as well.
        List<AttackableElement> filteredTargets = targetsInRange.FindAll((t) => !alreadyDamagedTargets.Contains(t));

        if (filteredTargets.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Count - 1
            // can be picked.
            return filteredTargets[UnityEngine.Random.Range(0, filteredTargets.Count)];
        }

        return null;
    }

    private List<AttackableElement> GetTargetsInRangeOfBouncing(AttackableElement lastVictim)
    {
        Vector3 bouncerPosition = lastVictim.Position;
        ITargetSelectorForTroops targets = EnemyKingdomManager.Instance.Targets;

        return targets.GetElementsInSphere(ParentDragon.RivalFaction, bouncerPosition, 3);
    }
}
