using System;
using UnityEngine;

/// <summary>
/// A screen-wide blocker under a window: it catches the presses that miss the window and hands them
/// to PressBlockerDelegate. A completely transparent overlay blocks without being seen.
/// </summary>
public class UIOverlay : MonoBehaviour
{
    [SerializeField] private UIButtonBase pressBlocker;
    [SerializeField] private SimpleSprite background;

    private bool isCompletelyTransparent;

    public Action<IPressable> PressBlockerDelegate { get; set; }

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public bool IsCompletelyTransparent
    {
        get { return isCompletelyTransparent; }
        set
        {
            isCompletelyTransparent = value;
            background.Hide(value);
        }
    }

    void Awake()
    {
        pressBlocker.Pressed += OnPressBlockerPressed;
    }

    void OnDestroy()
    {
        pressBlocker.Pressed -= OnPressBlockerPressed;
    }

    void OnPressBlockerPressed(IPressable button)
    {
        if (PressBlockerDelegate != null)
        {
            PressBlockerDelegate(button);
        }
    }
}
