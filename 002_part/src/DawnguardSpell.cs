/// <summary>
/// Heals each affected dragon by the spell magnitude at once and records the activation
/// immediately.
/// </summary>
public class DawnguardSpell : DragonSpell
{
    protected override void StartEffect()
    {
        base.StartEffect();

        foreach (IDragonForSkill affectedDragon in AffectedDragons)
        {
            affectedDragon.RecoverHealth(ParentDragon.SpellData.Magnitude);
        }

        RecordSkillActivated();
    }
}
