using System;
using UnityEngine;

/// <summary>
/// A button of the interface. When the player presses it, OnPressedHandleEvent runs and Pressed is
/// raised with the button.
/// </summary>
public class UIButtonBase : UIButton, IPressable
{
    public ColorType colorType;

    public event Action<IPressable> Pressed;

    public virtual bool IsVisible
    {
        get { return gameObject.activeSelf && !IsHidden(); }
        set
        {
            gameObject.SetActive(value);
            Hide(!value);
        }
    }

    public bool IsEnabled
    {
        get { return controlIsEnabled; }
        set { controlIsEnabled = value; }
    }

    /// <summary>
    /// True from the moment the player presses the button until the pointer lets it go.
    /// </summary>
    public bool IsStillPressed
    {
        get { return controlState == CONTROL_STATE.ACTIVE; }
    }

    public virtual void Start()
    {
        AddValueChangedDelegate(OnValueChanged);
        SetColor(colorType);
    }

    public virtual void OnDestroy()
    {
        RemoveValueChangedDelegate(OnValueChanged);
    }

    public void SetColor(ColorType type)
    {
        colorType = type;
        SetColor(ColorSettings.Instance.GetColor<UIButtonBase>(type));
    }

    /// <summary>
    /// Acts as if the player pressed the button.
    /// </summary>
    public void OnPressedHandleEvent()
    {
        OnButtonPressed();
    }

    protected virtual void OnButtonPressed()
    {
        if (Pressed != null)
        {
            Pressed(this);
        }
    }

    private void OnValueChanged(IUIObject control)
    {
        OnPressedHandleEvent();
    }
}
