/// <summary>
/// Friendly element whose ElementType is always BuildingUnderConstruction, adding no other members.
/// </summary>
public abstract class FriendlyBuildingUnderConstruction : FriendlyElement
{
    protected FriendlyBuildingUnderConstruction()
    {
    }

    public override ElementType ElementType
    {
        get { return ElementType.BuildingUnderConstruction; }
    }
}
