/*
 * Cancels the spell cooldown of each affected dragon other than the caster and spawns the status
 * particles on each. The spell duration is taken from the particle system's approximate length.
 */
using UnityEngine;

public class TimelordSpell : DragonStatusProducerSpell
{
    protected override float SpellDuration
    {
        get
        {
            return Helpers.GetAproxParticleSystemDuration(StatusReceiverParticlePrefab);
        }
    }

    protected override void StartEffect()
    {
        base.StartEffect();
        
        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            // The caster is skipped, so it does not reset its own cooldown.
            if (affectedDragon != ParentDragon)
            {
                affectedDragon.SkillsForGameplay.CancelSpellCooldown();
                TownManager.Instance.ResourcePool.SpawnParticles(StatusReceiverParticlePrefab, affectedDragon.CenterPosition);
            }
        }
    }
}
