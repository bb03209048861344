// Stand-in for EZ GUI (UI kit): a slider that keeps its value between 0 and 1 and fires its value-changed delegates when the value changes.
using UnityEngine;

public class UISlider : AutoSpriteControlBase
{
    /// <summary>The value the slider starts with.</summary>
    public float defaultValue;

    [SerializeField] private float sliderValue;

    private UIScrollKnob knob;

    /// <summary>Moving the slider (by the user or by code) fires the value-changed delegates when the value changes.</summary>
    public float Value
    {
        get { return sliderValue; }
        set
        {
            float newValue = Mathf.Clamp01(value);
            if (newValue == sliderValue)
            {
                return;
            }
            sliderValue = newValue;
            RaiseValueChanged();
        }
    }

    protected virtual void Start()
    {
        sliderValue = Mathf.Clamp01(defaultValue);
    }

    /// <summary>The knob, a child of the slider made the first time it is asked for.</summary>
    public UIScrollKnob GetKnob()
    {
        if (knob == null)
        {
            GameObject knobObject = new GameObject(name + " - Knob");
            knobObject.transform.parent = transform;
            knobObject.transform.localPosition = Vector3.zero;
            knob = knobObject.AddComponent<UIScrollKnob>();
        }
        return knob;
    }
}
