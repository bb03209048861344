using UnityEngine;

/// <summary>
/// Decides which touches reach the town's gameplay: a single finger at a time.
/// </summary>
public class BuilderInputManager
{
    private static BuilderInputManager instance = new BuilderInputManager();

    public static BuilderInputManager Instance
    {
        get { return instance; }
    }

    private InputDevice Device
    {
        get { return InputManager.Instance.InputDevice; }
    }

    /// <summary>
    /// True unless more than one finger is on the screen.
    /// </summary>
    public bool ShouldProcessGameplaySingleTouches
    {
        get { return Device.TouchCount <= 1; }
    }

    /// <summary>
    /// A tap lifted this frame by a single finger, and where it was lifted.
    /// </summary>
    public bool ReleasedGameplayTapThisFrame(out Vector3 tapPosition)
    {
        TouchInfo touch = Device.PrimaryTouch;
        tapPosition = touch.PreviousTouchPosition;
        return ShouldProcessGameplaySingleTouches && touch.ReleasedTapThisFrame;
    }
}
