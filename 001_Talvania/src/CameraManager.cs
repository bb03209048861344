using UnityEngine;

/// <summary>
/// Finds what lies under a point of the screen, seen from the main camera.
/// </summary>
public static class CameraManager
{
    /// <summary>
    /// Casts a sphere from the camera through the screen point; a bigger radius makes small
    /// elements easier to touch.
    /// </summary>
    public static bool SphereCastFromScreenPoint(Vector3 screenPoint, out RaycastHit hitInfo, int layerMask = Physics.DefaultRaycastLayers, SphereCastRadius radius = SphereCastRadius.XSMALL)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        return Physics.SphereCast(ray, GetRadius(radius), out hitInfo, Mathf.Infinity, layerMask);
    }

    public static bool SphereCastFromScreenPoint(Vector3 screenPoint, out RaycastHit hitInfo, SphereCastRadius radius)
    {
        return SphereCastFromScreenPoint(screenPoint, out hitInfo, Physics.DefaultRaycastLayers, radius);
    }

    /// <summary>
    /// Where the ray from the camera through the screen point meets the floor (height 0).
    /// </summary>
    public static Vector3 GetPointInFloorFromScreenPoint(Vector3 screenPoint)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        if (Mathf.Abs(ray.direction.y) < 0.0001f)
        {
            return new Vector3(ray.origin.x, 0, ray.origin.z);
        }
        float distance = -ray.origin.y / ray.direction.y;
        return ray.GetPoint(distance);
    }

    /// <summary>
    /// Radius in world units: half a unit, two units or four.
    /// </summary>
    private static float GetRadius(SphereCastRadius radius)
    {
        switch (radius)
        {
            case SphereCastRadius.BIG:
                return 2f;
            case SphereCastRadius.EXTRA_BIG:
                return 4f;
            default:
                return 0.5f;
        }
    }
}
