/// <summary>
/// Transaction holding a single dragon id component, the same shape as the selection reports; type
/// code 33.
/// </summary>
public class ReportLevelUpDragonTransaction : Transaction
{
    public ReportLevelUpDragonTransaction(string dragonId)
    {
        AddComponent(new DragonIDComponet(dragonId));
    }

    public override int Type
    {
        get
        {
            return 33;
        }
    }
}
