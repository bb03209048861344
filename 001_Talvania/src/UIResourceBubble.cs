using System;
using UnityEngine;

/// <summary>
/// A bubble over a building that the player presses to collect from it. It shows only while there
/// is something to collect.
/// </summary>
public class UIResourceBubble : UIButtonIcon
{
    [SerializeField]
    private Vector3 positionOffset;

    /// <summary>
    /// Called when the bubble is pressed.
    /// </summary>
    public Action<IPressable> OnPressed;

    /// <summary>
    /// Where the bubble stands from the building's HUD position.
    /// </summary>
    public Vector3 PositionOffset
    {
        get { return positionOffset; }
    }

    /// <summary>
    /// The bubble type picks the icon.
    /// </summary>
    public void SetUp(int bubbleType)
    {
        Setup(bubbleType);
    }

    public void SetCollectIconState(CollectIconState state)
    {
        bool shouldBeVisible = state == CollectIconState.Collect;
        if (IsVisible != shouldBeVisible)
        {
            IsVisible = shouldBeVisible;
        }
    }

    protected override void OnButtonPressed()
    {
        base.OnButtonPressed();
        if (OnPressed != null)
        {
            OnPressed(this);
        }
    }
}
