/// <summary>
/// Replayed building under construction: reports its own element type, the Player faction, and
/// BuildingSubtype.Invalid as its subtype number.
/// </summary>
public class BuildingUnderConstructionForReplay : PlacedElementForReplay
{
    public override ElementType ElementType
    {
        get
        {
            return ElementType.BUILDING_UNDER_CONSTRUCTION;
        }
    }

    public override Faction Faction
    {
        get
        {
            return Faction.Player;
        }
    }

    public override int Subtype
    {
        get
        {
            return (int)BuildingSubtype.Invalid;
        }
    }
}
