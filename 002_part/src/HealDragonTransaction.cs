/// <summary>
/// Transaction that pairs a dragon id component with a TimeComponent; type code 32.
/// </summary>
public class HealDragonTransaction : Transaction
{
    public HealDragonTransaction(string dragonId)
    {
        AddComponent(new DragonIDComponet(dragonId));
        AddComponent(new TimeComponent());
    }

    public override int Type
    {
        get
        {
            return 32;
        }
    }
}
