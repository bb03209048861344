/// <summary>
/// Gives each affected dragon an Untargetable modifier for the spell duration, with the status
/// receiver particles on it.
/// </summary>
public class SkylarkSpell : DragonStatusProducerSpell
{
    protected override void StartEffect()
    {
        base.StartEffect();

        float duration = ParentDragon.SpellData.DurationInSeconds;

        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            affectedDragon.StatusForSkills.AddModifier(
                DragonStatusModifierType.Untargetable,
                duration,
                StatusReceiverParticlePrefab);
        }
    }
}
