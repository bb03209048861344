using UnityEngine;

/// <summary>
/// Moves the main camera of a town scene: the player pans it with one finger and zooms and turns
/// it with two, where the subclass allows, and the camera behaviours of the subclass (raiding,
/// interpolating...) move it through CamManager. There is one at a time, in Instance.
/// </summary>
public abstract class CameraBehavioursController : MonoBehaviour
{
    #region Private
    [SerializeField]
    private Vector3 levelLimitMin;
    [SerializeField]
    private Vector3 levelLimitMax;
    /// <summary>
    /// World units the camera moves for each pixel the finger moves.
    /// </summary>
    [SerializeField]
    private float panSpeed = 0.05f;
    /// <summary>
    /// Degrees of field of view for each pixel the fingers come nearer or go apart.
    /// </summary>
    [SerializeField]
    private float zoomSpeed = 0.1f;
    [SerializeField]
    private float minFov = 20f;
    [SerializeField]
    private float maxFov = 60f;

    protected CameraBehavioursManager CamManager { get; private set; }

    protected virtual bool CanPan { get { return true; } }
    protected virtual bool CanZoom { get { return true; } }
    protected virtual bool CanRotate { get { return true; } }
    #endregion

    public static CameraBehavioursController Instance { get; private set; }

    #region Unity Events
    protected virtual void Awake()
    {
        Instance = this;
        CamManager = new CameraBehavioursManager(Camera.main, levelLimitMin, levelLimitMax);
        InitializeBehaviours();
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    protected virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            UpdatePan(Input.GetTouch(0));
        }
        else if (Input.touchCount >= 2)
        {
            UpdateZoomAndRotation(Input.GetTouch(0), Input.GetTouch(1));
        }
        CamManager.Update();
    }
    #endregion

    /// <summary>
    /// Subclasses add their behaviours to CamManager here.
    /// </summary>
    protected virtual void InitializeBehaviours()
    {
    }

    #region Gestures
    /// <summary>
    /// The ground follows the finger: the camera moves the other way, level with the ground.
    /// </summary>
    private void UpdatePan(Touch touch)
    {
        if (touch.phase != TouchPhase.Moved || !CanPan)
        {
            return;
        }
        Quaternion yaw = Quaternion.Euler(0f, CamManager.Params.rotation.y, 0f);
        Vector3 move = yaw * new Vector3(touch.deltaPosition.x, 0f, touch.deltaPosition.y);
        CamManager.Params.position -= move * panSpeed;
    }

    /// <summary>
    /// Fingers going apart zoom in; fingers turning around each other turn the camera with them.
    /// </summary>
    private void UpdateZoomAndRotation(Touch first, Touch second)
    {
        Vector2 previousFirst = first.position - first.deltaPosition;
        Vector2 previousSecond = second.position - second.deltaPosition;

        if (CanZoom)
        {
            float distanceChange = Vector2.Distance(first.position, second.position) - Vector2.Distance(previousFirst, previousSecond);
            CamManager.Params.fov = Mathf.Clamp(CamManager.Params.fov - distanceChange * zoomSpeed, minFov, maxFov);
        }

        if (CanRotate)
        {
            float previousAngle = Mathf.Atan2(previousSecond.y - previousFirst.y, previousSecond.x - previousFirst.x) * Mathf.Rad2Deg;
            float angle = Mathf.Atan2(second.position.y - first.position.y, second.position.x - first.position.x) * Mathf.Rad2Deg;
            CamManager.Params.rotation += new Vector3(0f, Mathf.DeltaAngle(previousAngle, angle), 0f);
        }
    }
    #endregion
}
