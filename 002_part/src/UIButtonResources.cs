using UnityEngine;

/// <summary>
/// A button that costs resources: its label, and an indicator with the cost. The indicator shows
/// the button's enabled state too.
/// </summary>
public class UIButtonResources : UIButtonTextBase
{
    [SerializeField]
    protected UIResourceIndicator indicator;

    protected ResourceAmount resourceAmount;

    private bool displayedEnabledState = true;

    public void Setup(ResourceAmount resourceAmount)
    {
        this.resourceAmount = resourceAmount;
        SetUpControls();
    }

    /// <summary>
    /// The label, the cost and the enabled state of a pop-up's button.
    /// </summary>
    public virtual void Setup(PopUpButtonData data)
    {
        LocalizationKey = data.label.localizationKey;
        IsEnabled = data.isEnabled;
        Setup(data.cost);
    }

    protected virtual void SetUpControls()
    {
        if (resourceAmount != null && indicator)
        {
            indicator.SetUp(resourceAmount);
        }
    }

    protected virtual void Update()
    {
        if (displayedEnabledState != IsEnabled)
        {
            displayedEnabledState = IsEnabled;
            DisplayEnabledState(IsEnabled);
        }
    }

    /// <summary>
    /// Called when the button is enabled or disabled.
    /// </summary>
    protected virtual void DisplayEnabledState(bool isEnabled)
    {
    }
}
