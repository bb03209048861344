/// <summary>
/// Transaction holding a single dragon id component, distinguished only by type code 29.
/// </summary>
public class ReportSelectedDragonsTransaction : Transaction
{
    public ReportSelectedDragonsTransaction(string dragonId)
    {
        AddComponent(new DragonIDComponet(dragonId));
    }

    public override int Type
    {
        get
        {
            return 29;
        }
    }
}
