/// <summary>
/// Transaction holding a single dragon id component, distinguished only by type code 30.
/// </summary>
public class ReportDeselectedDragonsTransaction : Transaction
{
    public ReportDeselectedDragonsTransaction(string dragonId)
    {
        AddComponent(new DragonIDComponet(dragonId));
    }

    public override int Type
    {
        get
        {
            return 30;
        }
    }
}
