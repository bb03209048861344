/*
 * Interpolates the camera's position, rotation and field of view from one set of parameters to
 * another, writing the result into the given parameters on each UpdateParams call. Setup resets
 * the time and the direction, so it should come before Enable. When going back is requested,
 * reaching the target starts the return trip, and arriving back disables the behaviour.
 */
using System;
using UnityEngine;

/// <summary>
/// Takes the camera from some parameters to others in a given time. At the end the finished
/// callback is called; the camera then goes back the same way when asked to, and stays where it is
/// otherwise.
/// </summary>
[Serializable]
public class InterpolatedCameraBehaviour : ICameraBehaviour
{
    private CameraParams sourceParams;
    private CameraParams targetParams;
    private float duration;
    private float elapsedTime;
    private Action onFinished;
    private bool shouldGoBackOnFinish;
    private bool isGoingBack;

    public bool IsEnabled { get; private set; }

    public void Setup(CameraParams sourceParams, CameraParams targetParams, float duration, Action onFinished, bool shouldGoBackOnFinish)
    {
        this.sourceParams = sourceParams;
        this.targetParams = targetParams;
        this.duration = duration;
        this.onFinished = onFinished;
        this.shouldGoBackOnFinish = shouldGoBackOnFinish;
        elapsedTime = 0f;
        isGoingBack = false;
    }

    public void Enable(CameraParams cameraParams)
    {
        IsEnabled = true;
    }

    public void Disable(CameraParams cameraParams)
    {
        IsEnabled = false;
    }

    public void InitialUpdateParams(CameraParams cameraParams, Vector3 levelLimitMin, Vector3 levelLimitMax)
    {
    }

    public void UpdateParams(CameraParams cameraParams)
    {
        elapsedTime += Time.deltaTime;
        // Progress runs from 0 to 1 over the duration. With a duration of 2 and 0.5 s elapsed it
        // is 0.25, and a duration of zero or less jumps straight to the end.
        float progress = duration > 0f ? Mathf.Clamp01(elapsedTime / duration) : 1f;
        CameraParams from = isGoingBack ? targetParams : sourceParams;
        CameraParams to = isGoingBack ? sourceParams : targetParams;

        cameraParams.position = Vector3.Lerp(from.position, to.position, progress);
        // The Euler angles are interpolated as quaternions, so 350° to 10° turns through 0° rather
        // than through 180°.
        cameraParams.rotation = Quaternion.Lerp(Quaternion.Euler(from.rotation), Quaternion.Euler(to.rotation), progress).eulerAngles;
        cameraParams.fov = Mathf.Lerp(from.fov, to.fov, progress);

        if (progress < 1f)
        {
            return;
        }
        if (isGoingBack)
        {
            IsEnabled = false;
        }
        else
        {
            if (onFinished != null)
            {
                onFinished();
            }
            if (shouldGoBackOnFinish)
            {
                // Zeroing the time makes the return start from the target and take the same
                // duration.
                isGoingBack = true;
                elapsedTime = 0f;
            }
        }
    }
}
