using UnityEngine;

/// <summary>
/// Where the camera is, how it is turned (Euler angles) and its field of view. The camera
/// behaviours change these values and the camera manager applies them to the camera.
/// </summary>
public class CameraParams
{
    public Vector3 position;
    public Vector3 rotation;
    public float fov;

    public CameraParams(Vector3 position, Vector3 rotation, float fov)
    {
        this.position = position;
        this.rotation = rotation;
        this.fov = fov;
    }
}
