/// <summary>
/// An elemental: its attacks grow stronger for each dragon of its family in the raid.
/// </summary>
public abstract class ElementalTroopAtEnemyKingdom : GroundTroopAtEnemyKingdom, ITroopModifiableByOtherTroop
{
    public override TroopAbilityType AbilityType { get { return TroopAbilityType.MELEE_ATTACK; } }

    protected abstract AccumulableBonusPct DamageBonus { get; }

    public void OnModifierTroopAdded()
    {
        DamageBonus.AddBonus();
    }

    public void OnModifierTroopRemoved()
    {
        DamageBonus.RemoveBonus();
    }
}
