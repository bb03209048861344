using UnityEngine;

/// <summary>
/// A way of moving the town's camera. While enabled, the camera manager has it update the camera's
/// parameters every frame.
/// </summary>
public interface ICameraBehaviour
{
    bool IsEnabled { get; }

    void Enable(CameraParams cameraParams);

    void Disable(CameraParams cameraParams);

    /// <summary>
    /// Called once, with the limits of the level, before the first update.
    /// </summary>
    void InitialUpdateParams(CameraParams cameraParams, Vector3 levelLimitMin, Vector3 levelLimitMax);

    void UpdateParams(CameraParams cameraParams);
}
