using System;
using System.Collections.Generic;

/// <summary>
/// An alert of the iOS device itself: title, description and its buttons, each with what pressing
/// it does.
/// </summary>
public class IosNativePopUpData
{
    public PopUpText title = new PopUpText();
    public PopUpText description = new PopUpText();
    public List<PopUpText> buttons = new List<PopUpText>();
    public List<Action> buttonActions = new List<Action>();

    public string[] ButtonsAsStrings
    {
        get { return buttons.ConvertAll<string>(delegate(PopUpText b) { return b.Text; }).ToArray(); }
    }
}
