using System;
using UnityEngine;

/// <summary>
/// Takes the camera from where it is to fixed parameters in a given time. Once there it stays
/// enabled but leaves the camera to the other behaviours (the raiding camera). It can take the
/// camera back to where it started, looking at a point, and then it turns itself off.
/// </summary>
[Serializable]
public class StaticInterpolatedCameraBehaviour : ICameraBehaviour
{
    [SerializeField]
    private float durationInSeconds = 1f;

    private CameraParams sourceParams;
    private CameraParams targetParams;
    private Vector3 lookAtPoint;
    private float progress;

    public bool IsEnabled { get; private set; }

    public bool IsInterpolating { get; private set; }

    public bool IsInterpolatingBack { get; private set; }

    public void Setup(CameraParams targetParams)
    {
        this.targetParams = Copy(targetParams);
    }

    /// <summary>
    /// Starts from the camera as it is.
    /// </summary>
    public void Enable(CameraParams cameraParams)
    {
        IsEnabled = true;
        sourceParams = Copy(cameraParams);
        progress = 0f;
        IsInterpolating = true;
        IsInterpolatingBack = false;
    }

    public void Disable(CameraParams cameraParams)
    {
        IsEnabled = false;
        IsInterpolating = false;
        IsInterpolatingBack = false;
    }

    public void InitialUpdateParams(CameraParams cameraParams, Vector3 levelLimitMin, Vector3 levelLimitMax)
    {
    }

    /// <summary>
    /// Goes back to where it started from the camera as it is, turning to look at the point.
    /// </summary>
    public void InterpolateBackAndDisableLookingAt(Vector3 point)
    {
        lookAtPoint = point;
        IsInterpolatingBack = true;
        IsInterpolating = true;
        progress = 0f;
    }

    public void UpdateParams(CameraParams cameraParams)
    {
        if (!IsInterpolating)
        {
            return;
        }

        progress = durationInSeconds > 0 ? Mathf.Clamp01(progress + Time.deltaTime / durationInSeconds) : 1f;

        if (IsInterpolatingBack)
        {
            cameraParams.position = Vector3.Lerp(targetParams.position, sourceParams.position, progress);
            cameraParams.fov = Mathf.Lerp(targetParams.fov, sourceParams.fov, progress);
            Vector3 toPoint = lookAtPoint - cameraParams.position;
            if (toPoint.sqrMagnitude > 0.0001f)
            {
                cameraParams.rotation = Quaternion.LookRotation(toPoint).eulerAngles;
            }
        }
        else
        {
            cameraParams.position = Vector3.Lerp(sourceParams.position, targetParams.position, progress);
            cameraParams.rotation = Quaternion.Lerp(Quaternion.Euler(sourceParams.rotation), Quaternion.Euler(targetParams.rotation), progress).eulerAngles;
            cameraParams.fov = Mathf.Lerp(sourceParams.fov, targetParams.fov, progress);
        }

        if (progress >= 1f)
        {
            IsInterpolating = false;
            if (IsInterpolatingBack)
            {
                Disable(cameraParams);
            }
        }
    }

    private static CameraParams Copy(CameraParams cameraParams)
    {
        return new CameraParams(cameraParams.position, cameraParams.rotation, cameraParams.fov);
    }
}
