using System;

/// <summary>
/// A button of a pop-up: its label, whether it shows, what pressing it does and, for a resource
/// button, what it costs.
/// </summary>
[Serializable]
public class PopUpButtonData
{
    public PopUpText label = new PopUpText();
    public bool isEnabled = true;
    public ResourceAmount cost;

    [NonSerialized]
    public Action pressCallback;

    public PopUpButtonData Clone()
    {
        PopUpButtonData clone = new PopUpButtonData();
        clone.label = label.Clone();
        clone.isEnabled = isEnabled;
        clone.cost = cost;
        clone.pressCallback = pressCallback;
        return clone;
    }
}
