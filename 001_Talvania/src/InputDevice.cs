using UnityEngine;

/// <summary>
/// The touches of the device, read once a frame: the first finger on a touch screen, or the left
/// mouse button.
/// </summary>
public class InputDevice
{
    private TouchInfo primaryTouch = new TouchInfo();

    public TouchInfo PrimaryTouch
    {
        get { return primaryTouch; }
    }

    /// <summary>
    /// Fingers on the screen, or 1 while the mouse button is held.
    /// </summary>
    public int TouchCount { get; private set; }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            bool isTouching = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
            TouchCount = Input.touchCount;
            primaryTouch.Update(isTouching, new Vector3(touch.position.x, touch.position.y, 0));
        }
        else
        {
            bool isTouching = Input.GetMouseButton(0);
            TouchCount = isTouching ? 1 : 0;
            primaryTouch.Update(isTouching, Input.mousePosition);
        }
    }
}
