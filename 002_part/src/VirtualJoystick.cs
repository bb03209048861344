using UnityEngine;

/// <summary>
/// A joystick drawn on the screen. A finger put down near it steers: pushing up flies forward,
/// down backward, and sideways turns. The tutorial may block it.
/// </summary>
public class VirtualJoystick : MonoBehaviour
{
    [SerializeField]
    private Vector3 position = new Vector3(150, 150, 0);
    [SerializeField]
    private float radiusInPixels = 100f;

    private bool isSteering;

    /// <summary>
    /// The centre of the joystick on the screen.
    /// </summary>
    public Vector3 Position
    {
        get { return position; }
        set { position = value; }
    }

    public bool IsBlocked { get; set; }

    /// <summary>
    /// Forward in x and turn in z, each from -1 to 1; zero while blocked or untouched.
    /// </summary>
    public Vector3 Direction
    {
        get
        {
            TouchInfo touch = InputManager.Instance.InputDevice.PrimaryTouch;
            if (touch.StartedTouchThisFrame)
            {
                isSteering = (touch.StartTouchPosition - position).magnitude <= radiusInPixels * 1.5f;
            }
            if (IsBlocked || !touch.IsTouching || !isSteering)
            {
                return Vector3.zero;
            }
            Vector3 offset = Vector3.ClampMagnitude((touch.CurrentTouchPosition - position) / radiusInPixels, 1f);
            return new Vector3(offset.y, 0, offset.x);
        }
    }
}
