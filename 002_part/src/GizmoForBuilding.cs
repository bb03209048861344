/*
 * Base for gizmos that are applied to a placeable building. Subclasses extend the protected
 * IsValidBuilding check, and the public overload runs it with alerts shown. Validate turns each
 * failed condition into an optional localized alert. PlaceGizmo only fires the onUsed callback, if
 * one is set.
 */
using UnityEngine;

public abstract class GizmoForBuilding : Gizmo
{
    private const string BUILDING_ALREADY_HAS_GIZMO_ALERT = "BUILDING_ALREADY_HAS_GIZMO_ALERT";

    public GizmoForBuilding(GizmoData data, string messageId) : base(data, messageId)
    {
    }

    public virtual void PlaceGizmo(PlaceableBuildingBase building)
    {
        if (onUsed != null)
        {
            onUsed();
        }
    }

    public bool IsValidBuilding(PlaceableBuildingBase building)
    {
        return this.IsValidBuilding(building, true);
    }

    /// <summary>
    /// The base rule rejects any building that already has a gizmo; showAlerts decides whether the
    /// player sees why.
    /// </summary>
    protected virtual bool IsValidBuilding(PlaceableBuildingBase building, bool showAlerts)
    {
        if (this.Validate(!building.HasGizmo, showAlerts, BUILDING_ALREADY_HAS_GIZMO_ALERT))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true when the condition is false, meaning the check failed, so callers return false
    /// on a true result.
    /// </summary>
    protected bool Validate(bool condition, bool showAlerts, string alertKey)
    {
        if (!condition)
        {
            if (showAlerts)
            {
                Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(alertKey));
            }
            return true;
        }

        return false;
    }
}
