/*
 * Holds a one-shot building-selection request. Activate stores a validator and a callback.
 * TrySelectElement, polled each frame, turns a released gameplay tap into a sphere cast and finds
 * the building hit. If the validator accepts that building, it fires the callback and clears the
 * request.
 */
using UnityEngine;
using System;

public class GizmoOverBuildingSelectionHelper
{
    private Func<PlaceableBuildingBase, bool> validateBuilding;
    private Action<PlaceableBuildingBase> onBuildingTapped;

    /// <summary>
    /// True from Activate until an accepted building is tapped. Only the callback is checked.
    /// </summary>
    public bool IsActive { get { return this.onBuildingTapped != null; } }

    public void Activate( Func<PlaceableBuildingBase, bool> validateBuilding, System.Action<PlaceableBuildingBase> onBuildingTapped )
    {
        this.validateBuilding = validateBuilding;
        this.onBuildingTapped = onBuildingTapped;
    }
    
    /// <summary>
    /// Sets wasInputConsumed true only when an accepted building was tapped. Taps on nothing or on
    /// a rejected building leave it false and keep the request pending.
    /// </summary>
    public void TrySelectElement( out bool wasInputConsumed )
    {
        wasInputConsumed = false;

        Vector3 touchPosition = Vector3.zero;
        if ( BuilderInputManager.Instance.ReleasedGameplayTapThisFrame( out touchPosition ) )
        {
            PlaceableBuildingBase tappedElement = GetTouchedElement( touchPosition );
            if ( tappedElement != null && this.validateBuilding( tappedElement ) )
            {
                OnValidBuildingTapped( tappedElement, out wasInputConsumed );
            }
        }
    }

    void OnValidBuildingTapped( PlaceableBuildingBase tappedElement, out bool wasInputConsumed )
    {
        this.onBuildingTapped( tappedElement );
        this.validateBuilding = null;
        this.onBuildingTapped = null;
        wasInputConsumed = true;
    }

    private PlaceableBuildingBase GetTouchedElement( Vector3 touchedScreenPoint )
    {
        RaycastHit hitInfo;
        CameraManager.SphereCastFromScreenPoint( touchedScreenPoint, out hitInfo );
        return GetTouchedElement( hitInfo );
    }

    private PlaceableBuildingBase GetTouchedElement( RaycastHit hitInfo )
    {
        if ( hitInfo.collider != null )
        {
            var placeableBuilding = hitInfo.collider.GetComponent<PlaceableBuildingBase>();

            // Falls back to the collider's direct parent, so buildings whose collider sits on a
            // child object are still found. Deeper nesting is not searched.
            if ( placeableBuilding == null && hitInfo.collider.gameObject.transform.parent != null )
            {
                placeableBuilding = hitInfo.collider.gameObject.transform.parent.GetComponent<PlaceableBuildingBase>();
            }

            return placeableBuilding;
        }
        else
        {
            return null;
        }
    }
}
