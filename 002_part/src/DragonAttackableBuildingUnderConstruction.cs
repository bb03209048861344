/// <summary>
/// Building under construction that always reports the default subtype.
/// </summary>
public class DragonAttackableBuildingUnderConstruction : AttackableBuildingUnderConstruction
{
    public override int Subtype { get { return (int)BuildingSubtype.DEFAULT; } }
}
