/// <summary>
/// Transaction that adds a nest id, a TimeComponent and the egg container, in that order; type code
/// 12.
/// </summary>
public class PlaceEggTransaction : Transaction
{
    public PlaceEggTransaction(EggContainer egg, string nestId)
    {
        AddComponent(new NestComponent(nestId));
        AddComponent(new TimeComponent());
        AddComponent(new EggComponent(egg));
    }

    public override int Type
    {
        get
        {
            return 12;
        }
    }
}
