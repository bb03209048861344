using System;
using UnityEngine;

/// <summary>
/// Keeps the one element of a kind that is selected, tells when it changes, and finds the element
/// of a kind under a point of the screen.
/// </summary>
public class ElementSelectionHelper<T> where T : Component
{
    public event Action ElementSelected;
    public event Action<T> ElementDeselected;

    public T SelectedElement { get; private set; }

    /// <summary>
    /// Selecting the selected element changes nothing and returns false; otherwise the old one is
    /// deselected first. Selecting null only deselects.
    /// </summary>
    public bool SelectElement(T element)
    {
        if (element == SelectedElement)
        {
            return false;
        }

        T oldElement = SelectedElement;
        SelectedElement = element;

        if (oldElement != null && ElementDeselected != null)
        {
            ElementDeselected(oldElement);
        }
        if (element != null && ElementSelected != null)
        {
            ElementSelected();
        }
        return element != null;
    }

    /// <summary>
    /// The element of the kind asked for that owns what lies under the screen point, on the given
    /// layers; null when there is none.
    /// </summary>
    public U GetTouchedElement<U>(Vector3 screenPoint, int layerMask, SphereCastRadius radius) where U : Component
    {
        RaycastHit hitInfo;
        if (CameraManager.SphereCastFromScreenPoint(screenPoint, out hitInfo, layerMask, radius) && hitInfo.collider != null)
        {
            return hitInfo.collider.GetComponentInParent<U>();
        }
        return null;
    }
}
