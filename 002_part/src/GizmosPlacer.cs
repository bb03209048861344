/// <summary>
/// Applies a gizmo over one of the player's buildings: while a gizmo waits for its building, the
/// kingdom's taps go to the building selection instead of the usual input.
/// </summary>
public class GizmosPlacer
{
    private static GizmosPlacer instance;

    private GizmoOverBuildingSelectionHelper selectionHelper = new GizmoOverBuildingSelectionHelper();
    private GizmoOverBuilding currentGizmo;

    public static GizmosPlacer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GizmosPlacer();
            }
            return instance;
        }
    }

    public bool IsSelectingBuilding
    {
        get { return selectionHelper.IsActive; }
    }

    /// <summary>
    /// The gizmo waits for its building: the kingdom's taps go to the building selection.
    /// </summary>
    public void PlaceGizmo(GizmoOverBuilding gizmo)
    {
        currentGizmo = gizmo;
        gizmo.Use();
    }

    /// <summary>
    /// The next valid building tapped gets the current gizmo.
    /// </summary>
    public void ActivateBuildingSelection()
    {
        selectionHelper.Activate(currentGizmo.IsValidBuilding, OnBuildingSelected);
    }

    public void TrySelectElement(out bool wasInputConsumed)
    {
        selectionHelper.TrySelectElement(out wasInputConsumed);
    }

    private void OnBuildingSelected(PlaceableBuildingBase building)
    {
        GizmoOverBuilding gizmo = currentGizmo;
        currentGizmo = null;
        gizmo.SetSelectedBuilding(building);
    }
}
