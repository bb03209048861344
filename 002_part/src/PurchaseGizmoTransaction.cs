/// <summary>
/// Transaction with a gizmo id component and a flag for whether missing resources were bought; type
/// code 37.
/// </summary>
public class PurchaseGizmoTransaction : Transaction
{
    public PurchaseGizmoTransaction(string gizmoId, bool boughtMissingResource)
    {
        AddComponent(new GizmoComponent(gizmoId));
        AddComponent(new ShouldBuyResourcesComponent(boughtMissingResource));
    }

    public override int Type
    {
        get
        {
            return 37;
        }
    }
}
