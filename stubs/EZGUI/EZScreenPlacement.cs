// Stand-in for EZ GUI (UI kit): keeps an object at a fixed point of the screen, measured in pixels from the bottom-left corner.
using UnityEngine;

public class EZScreenPlacement : MonoBehaviour
{
    /// <summary>Pixels from the screen's left and bottom edges; z is the distance from the camera.</summary>
    public Vector3 screenPos;

    /// <summary>The camera that draws the object; the main camera when not set.</summary>
    public Camera renderCamera;

    /// <summary>Moves the object to its place on the screen.</summary>
    public void PositionOnScreen()
    {
        Camera placementCamera = renderCamera != null ? renderCamera : Camera.main;
        if (placementCamera == null)
        {
            return;
        }
        transform.position = placementCamera.ScreenToWorldPoint(screenPos);
    }
}
