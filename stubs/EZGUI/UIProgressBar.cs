// Stand-in for EZ GUI (UI kit): a progress bar that keeps its value between 0 and 1.
using UnityEngine;

public class UIProgressBar : AutoSpriteControlBase
{
    [SerializeField] private float barValue;

    public float Value
    {
        get { return barValue; }
        set { barValue = Mathf.Clamp01(value); }
    }

    /// <summary>Empties the bar.</summary>
    public void Clear()
    {
        Value = 0f;
    }
}
