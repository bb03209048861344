using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The behaviours that move the town's camera. Each one added is told the level's limits once;
/// each frame the enabled ones change the camera's parameters, in the order they were added, and
/// the parameters are applied to the camera.
/// </summary>
public class CameraBehavioursManager
{
    private Camera camera;
    private Vector3 levelLimitMin;
    private Vector3 levelLimitMax;
    private List<ICameraBehaviour> behaviours = new List<ICameraBehaviour>();

    /// <summary>
    /// The parameters start as the camera is.
    /// </summary>
    public CameraBehavioursManager(Camera camera, Vector3 levelLimitMin, Vector3 levelLimitMax)
    {
        this.camera = camera;
        this.levelLimitMin = levelLimitMin;
        this.levelLimitMax = levelLimitMax;
        Params = new CameraParams(camera.transform.position, camera.transform.eulerAngles, camera.fieldOfView);
    }

    public CameraParams Params { get; private set; }

    public void AddBehaviour(ICameraBehaviour behaviour)
    {
        behaviours.Add(behaviour);
        behaviour.InitialUpdateParams(Params, levelLimitMin, levelLimitMax);
    }

    /// <summary>
    /// A behaviour already enabled is left as it is.
    /// </summary>
    public void EnableBehaviour(ICameraBehaviour behaviour)
    {
        if (!behaviour.IsEnabled)
        {
            behaviour.Enable(Params);
        }
    }

    /// <summary>
    /// A behaviour already disabled is left as it is.
    /// </summary>
    public void DisableBehaviour(ICameraBehaviour behaviour)
    {
        if (behaviour.IsEnabled)
        {
            behaviour.Disable(Params);
        }
    }

    public void Update()
    {
        foreach (ICameraBehaviour behaviour in behaviours.ToArray())
        {
            if (behaviour.IsEnabled)
            {
                behaviour.UpdateParams(Params);
            }
        }
        camera.transform.position = Params.position;
        camera.transform.rotation = Quaternion.Euler(Params.rotation);
        camera.fieldOfView = Params.fov;
    }
}
