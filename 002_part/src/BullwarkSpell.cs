/// <summary>
/// Gives each affected dragon a received-damage reduction of spell-magnitude percent for the spell
/// duration, with the status receiver particles on it.
/// </summary>
public class BullwarkSpell : DragonStatusProducerSpell
{
    protected override void StartEffect()
    {
        base.StartEffect();

        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            int percentageReduction = ParentDragon.SpellData.Magnitude;
            float duration = ParentDragon.SpellData.DurationInSeconds;
            affectedDragon.StatusForSkills.AddReceivedDamageReductionPct(
                percentageReduction,
                duration,
                StatusReceiverParticlePrefab);
        }
    }
}
