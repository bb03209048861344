/*
 * Base for gizmos used on a chosen building. Using one puts the placer into building-selection
 * mode, and subclasses receive the picked building through SetSelectedBuilding. IsValidBuilding
 * filters candidates before that.
 */
using UnityEngine;

public abstract class GizmoOverBuilding : Gizmo
{
    private const string BUILDING_ALREADY_HAS_GIZMO_ALERT = "BUILDING_ALREADY_HAS_GIZMO_ALERT";


    public GizmoOverBuilding( GizmoData data, string messageId ) : base( data, messageId )
    {
    }
    
    public override void Use()
    {
        GizmosPlacer.Instance.ActivateBuildingSelection();
    }

    public abstract void SetSelectedBuilding( PlaceableBuildingBase building );

    public virtual bool IsValidBuilding( PlaceableBuildingBase building )
    {
        // A boosting dragon nest is rejected with a localized alert. Any other building passes.
        if ( building is PlaceableDragonNest && ( building as PlaceableDragonNest ).IsBoosting )
        {
            // Nao pode pedir outra pedra se ninho estiver aumentando
            Locator.UIForMyTown.AlertMessageManager.ShowAlert( UITools.GetLocalizedCopy( BUILDING_ALREADY_HAS_GIZMO_ALERT ) );
            return false;
        }
        return true;
    }
}
