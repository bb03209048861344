/*
 * For each affected dragon, adds both a produced-damage increment of spell-magnitude percent and a
 * movement speed multiplier, each lasting the spell duration and each with its own particles.
 */
using UnityEngine;

public class SwiftsnarkSpell : DragonStatusProducerSpell
{
    [SerializeField]
    private ParticleSystem statusReceiverSpeedParticlePrefab;

    /// <summary>
    /// Applied as a multiplier: the default 2.0 doubles movement speed while the modifier lasts.
    /// </summary>
    [SerializeField]
    private float movementSpeedMultiplier = 2.0f;

    protected override void StartEffect()
    {
        base.StartEffect();

        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            int percentageIncrement = ParentDragon.SpellData.Magnitude;
            float duration = ParentDragon.SpellData.DurationInSeconds;
            
            affectedDragon.StatusForSkills.AddModifier(
                DragonStatusModifierType.ProducedDamageIncrementPct,
                percentageIncrement,
                duration,
                StatusReceiverParticlePrefab);

            affectedDragon.StatusForSkills.AddModifier(
                DragonStatusModifierType.MovementSpeedMultiplier,
                movementSpeedMultiplier,
                duration,
                statusReceiverSpeedParticlePrefab);
        }
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // A fixed three speed particles are pooled, not scaled by troop count.
        TownManager.Instance.ResourcePool.AddResource(statusReceiverSpeedParticlePrefab,
            3);
    }
}
