/// <summary>
/// Gives each affected dragon a 100 percent received-damage reduction for the spell duration; the
/// spell magnitude is not used.
/// </summary>
public class LifebringerSpell : DragonStatusProducerSpell
{
    protected override void StartEffect()
    {
        base.StartEffect();
        
        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            affectedDragon.StatusForSkills.AddReceivedDamageReductionPct(
                100,
                ParentDragon.SpellData.DurationInSeconds,
                StatusReceiverParticlePrefab);
        }
    }
}
