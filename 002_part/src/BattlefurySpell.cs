/// <summary>
/// For each dragon the base class reports as affected, adds a produced-damage increment of
/// spell-magnitude percent that lasts the spell duration and shows the status receiver particles.
/// </summary>
public class BattlefurySpell : DragonStatusProducerSpell
{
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
        }
    }
}
