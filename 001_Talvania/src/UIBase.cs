using UnityEngine;

/// <summary>
/// Root of a scene's interface. Once the scene is running, Start hands over to OnSceneLoaded,
/// where each interface sets itself up.
/// </summary>
public abstract class UIBase : MonoBehaviour, IUI
{
    private UISoundPlayer soundPlayer;

    public UISoundPlayer SoundPlayer
    {
        get
        {
            if (soundPlayer == null)
            {
                soundPlayer = GetComponent<UISoundPlayer>();
                if (soundPlayer == null)
                {
                    soundPlayer = gameObject.AddComponent<UISoundPlayer>();
                }
            }
            return soundPlayer;
        }
    }

    /// <summary>
    /// The screen's size in interface units: what the interface's camera sees, or the screen's
    /// pixels when it has none.
    /// </summary>
    public Vector2 ScreenSize
    {
        get
        {
            Camera uiCamera = GetComponentInChildren<Camera>();
            if (uiCamera == null)
            {
                return new Vector2(Screen.width, Screen.height);
            }
            Vector3 topLeftCorner = uiCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)) - uiCamera.transform.position;
            return UITools.CalcScreenSize(topLeftCorner);
        }
    }

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
        OnSceneLoaded();
    }

    public abstract void OnSceneLoaded();
}
