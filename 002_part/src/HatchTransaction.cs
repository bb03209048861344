/// <summary>
/// Transaction with a nest component and a hatch component holding the dragon id, subtype, type and
/// family; HatchComponent takes the id before the subtype; type code 11.
/// </summary>
public class HatchTransaction : Transaction
{
    public HatchTransaction(string nestID, DragonSubtype dragonSubType, string dragonID, DragonType dragonType, DragonFamily dragonFamily)
    {
        AddComponent(new NestComponent(nestID));
        AddComponent(new HatchComponent(dragonID, dragonSubType, dragonType, dragonFamily));
    }

    public override int Type
    {
        get
        {
            return 11;
        }
    }
}
