/// <summary>
/// Friendly element typed as Building; BasicBuildingInfo casts BasicInfo with as, giving null for
/// other info types.
/// </summary>
public abstract class FriendlyBuildingBase : FriendlyElement
{
    protected FriendlyBuildingBase()
    {
    }

    public override ElementType ElementType
    {
        get { return ElementType.Building; }
    }

    public BasicBuildingInfo BasicBuildingInfo
    {
        get { return BasicInfo as BasicBuildingInfo; }
    }
}
