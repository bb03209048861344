using UnityEngine;

/// <summary>
/// Interface of a scene that shows a town. Its camera draws the interface over the town.
/// </summary>
public class UIForTownBase : UIBase
{
    public Camera camera
    {
        get { return GetComponentInChildren<Camera>(); }
    }

    public override void OnSceneLoaded()
    {
    }
}
