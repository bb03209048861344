/// <summary>
/// Transaction carrying a dragon id plus the essence amount as a CollectComponent; type code 31.
/// </summary>
public class ReportSacrifiedDragonTransaction : Transaction
{
    public ReportSacrifiedDragonTransaction(string dragonId, int essence)
    {
        AddComponent(new DragonIDComponet(dragonId));
        AddComponent(new CollectComponent(essence));
    }

    public override int Type
    {
        get
        {
            return 31;
        }
    }
}
