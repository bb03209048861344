using System;

/// <summary>
/// What a pop-up shows: title, description, an optional icon, the accept button, an optional resource
/// button and the close button.
/// </summary>
[Serializable]
public class PopUpData
{
    public PopUpText title = new PopUpText();
    public PopUpText description = new PopUpText();
    public int iconID;
    public PopUpButtonData acceptButton = new PopUpButtonData();
    public PopUpButtonData resourceButton = new PopUpButtonData();
    public bool enableCloseButton;

    /// <summary>
    /// A copy in the plain look of the device's own alerts: text and accept button, no icon, no
    /// resource button and no close button.
    /// </summary>
    public PopUpData GetSimulatedNativeClone()
    {
        PopUpData clone = new PopUpData();
        clone.title = title.Clone();
        clone.description = description.Clone();
        clone.acceptButton = acceptButton.Clone();
        clone.resourceButton.isEnabled = false;
        clone.enableCloseButton = false;
        return clone;
    }

    public IosNativePopUpData GetAsNativeWithAcceptButton()
    {
        IosNativePopUpData native = new IosNativePopUpData();
        native.title = title.Clone();
        native.description = description.Clone();
        native.buttons.Add(acceptButton.label.Clone());
        native.buttonActions.Add(acceptButton.pressCallback);
        return native;
    }
}
