/// <summary>
/// Transaction that carries the nest id as an ElementComponent; type code 36.
/// </summary>
public class StealEggTransaction : Transaction
{
    public StealEggTransaction(string nestID)
    {
        AddComponent(new ElementComponent(nestID));
    }

    public override int Type
    {
        get
        {
            return 36;
        }
    }
}
