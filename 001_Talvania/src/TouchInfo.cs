using UnityEngine;

/// <summary>
/// One finger (or the mouse) as the game reads it each frame: where it started, where it was last
/// frame, and whether it was put down or lifted this frame. A tap is a touch lifted near where it
/// started.
/// </summary>
public class TouchInfo
{
    /// <summary>
    /// Screen pixels a touch may move and still count as a tap.
    /// </summary>
    private const float TAP_MAX_MOVEMENT = 20f;

    public bool IsTouching { get; private set; }

    public bool StartedTouchThisFrame { get; private set; }

    public bool ReleasedThisFrame { get; private set; }

    public bool ReleasedTapThisFrame
    {
        get { return ReleasedThisFrame && (PreviousTouchPosition - StartTouchPosition).magnitude <= TAP_MAX_MOVEMENT; }
    }

    public Vector3 StartTouchPosition { get; private set; }

    public Vector3 CurrentTouchPosition { get; private set; }

    /// <summary>
    /// Where the touch was the frame before; for a touch lifted this frame, where it was lifted.
    /// </summary>
    public Vector3 PreviousTouchPosition { get; private set; }

    /// <summary>
    /// Called once a frame with whether the finger is down and where.
    /// </summary>
    public void Update(bool isTouching, Vector3 position)
    {
        StartedTouchThisFrame = isTouching && !IsTouching;
        ReleasedThisFrame = !isTouching && IsTouching;
        PreviousTouchPosition = CurrentTouchPosition;

        if (StartedTouchThisFrame)
        {
            StartTouchPosition = position;
            PreviousTouchPosition = position;
        }
        if (isTouching)
        {
            CurrentTouchPosition = position;
        }
        IsTouching = isTouching;
    }
}
