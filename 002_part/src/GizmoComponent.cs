using System.Collections;

/// <summary>
/// Adding a Gizmo information to the transactions.
/// </summary>
public class GizmoComponent : TransactionComponent
{
	private const string GIZMO = "gizmo";

	private string gizmo;

	public GizmoComponent(string gizmo)
	{
		this.gizmo = gizmo;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		// Adds the gizmo string under "gizmo"; a duplicate key throws.
		hashtable.Add(GIZMO, gizmo);
	}

	public string GetDebugText()
	{
		return "gizmo=" + gizmo;
	}
}
