using System;
using UnityEngine;

/// <summary>
/// Shakes the camera for a while, less and less until it stops; then it turns itself off.
/// </summary>
[Serializable]
public class ShakeCameraBehaviour : ICameraBehaviour
{
    [SerializeField]
    private float amplitude = 0.5f;

    private float duration;
    private float timeLeft;

    public bool IsEnabled { get; private set; }

    public void Setup(float duration)
    {
        this.duration = duration;
        timeLeft = duration;
    }

    public void Enable(CameraParams cameraParams)
    {
        IsEnabled = true;
    }

    public void Disable(CameraParams cameraParams)
    {
        IsEnabled = false;
        timeLeft = 0f;
    }

    public void InitialUpdateParams(CameraParams cameraParams, Vector3 levelLimitMin, Vector3 levelLimitMax)
    {
    }

    /// <summary>
    /// Moves the camera by a random offset that shrinks as the time runs out.
    /// </summary>
    public void UpdateParams(CameraParams cameraParams)
    {
        if (timeLeft <= 0f)
        {
            IsEnabled = false;
            return;
        }
        float strength = duration > 0 ? timeLeft / duration : 0f;
        cameraParams.position += UnityEngine.Random.insideUnitSphere * amplitude * strength;
        timeLeft -= Time.deltaTime;
    }
}
