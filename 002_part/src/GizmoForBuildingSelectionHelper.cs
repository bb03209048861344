/*
 * Runs a one-shot building pick. Activate stores a validator and a callback, and TrySelectElement
 * is then polled to read released taps. A tap is resolved to a building by a small sphere cast,
 * taking the hit collider's own component or, failing that, its parent's. When the validator
 * accepts the building, the callback runs, both delegates are cleared, and the input is reported
 * as consumed.
 */
using System;
using UnityEngine;

public class GizmoForBuildingSelectionHelper
{
    private Func<PlaceableBuildingBase, bool> validateBuilding;
    private Action<PlaceableBuildingBase> onBuildingTapped;

    public GizmoForBuildingSelectionHelper()
    {
    }

    /// <summary>
    /// True from Activate until the first accepted tap clears the callback.
    /// </summary>
    public bool IsActive => onBuildingTapped != null;

    public void Activate(Func<PlaceableBuildingBase, bool> validateBuilding, Action<PlaceableBuildingBase> onBuildingTapped)
    {
        this.validateBuilding = validateBuilding;
        this.onBuildingTapped = onBuildingTapped;
    }

    /// <summary>
    /// Must follow Activate, since the stored validator is called directly. Misses and rejected
    /// buildings leave wasInputConsumed false and the selection active.
    /// </summary>
    public void TrySelectElement(out bool wasInputConsumed)
    {
        wasInputConsumed = false;
        Vector3 touchScreenPoint;
        if (BuilderInputManager.Instance.ReleasedGameplayTapThisFrame(out touchScreenPoint))
        {
            PlaceableBuildingBase touchedElement = GetTouchedElement(touchScreenPoint);
            if (touchedElement != null && validateBuilding(touchedElement))
            {
                this.OnValidBuildingTapped(touchedElement, out wasInputConsumed);
            }
        }
    }

    private void OnValidBuildingTapped(PlaceableBuildingBase tappedElement, out bool wasInputConsumed)
    {
        this.onBuildingTapped(tappedElement);
        // Clearing both delegates after the callback makes the selection single-use.
        this.validateBuilding = null;
        this.onBuildingTapped = null;
        wasInputConsumed = true;
    }

    private PlaceableBuildingBase GetTouchedElement(Vector3 touchedScreenPoint)
    {
        RaycastHit hitInfo;
        CameraManager.SphereCastFromScreenPoint(touchedScreenPoint, out hitInfo, SphereCastRadius.XSMALL);
        return GetTouchedElement(hitInfo);
    }

    private PlaceableBuildingBase GetTouchedElement(RaycastHit hitInfo)
    {
        if (hitInfo.collider != null)
        {
            var tappedElement = hitInfo.collider.GetComponent<PlaceableBuildingBase>();
            // Looks only one level up, for buildings whose collider sits on a direct child.
            if (tappedElement == null && hitInfo.collider.gameObject.transform.parent != null)
            {
                tappedElement = hitInfo.collider.gameObject.transform.parent.GetComponent<PlaceableBuildingBase>();
            }

            return tappedElement;
        }
        return null;
    }
}
