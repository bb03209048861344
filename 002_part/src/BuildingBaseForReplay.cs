/// <summary>
/// Base for replayed buildings: every subclass reports element type BUILDING and the Player
/// faction.
/// </summary>
public abstract class BuildingBaseForReplay : PlacedElementForReplay
{
    public override ElementType ElementType
    {
        get
        {
            return ElementType.BUILDING;
        }
    }

    public override Faction Faction
    {
        get
        {
            return Faction.Player;
        }
    }
}
