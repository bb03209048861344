/// <summary>
/// Gives each affected dragon a DeadDisallowed modifier for the spell duration, with the status
/// receiver particles on it.
/// </summary>
public class GhostbladeSpell : DragonStatusProducerSpell
{
    protected override void StartEffect()
    {
        base.StartEffect();

        float duration = ParentDragon.SpellData.DurationInSeconds;

        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            affectedDragon.StatusForSkills.AddModifier(
                DragonStatusModifierType.DeadDisallowed,
                duration,
                StatusReceiverParticlePrefab);
        }
    }
}
