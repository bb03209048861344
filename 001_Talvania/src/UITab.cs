/*
 * Wraps a button and its title label as a tab. The button's presses are passed on as Pressed only
 * while the tab is both active and enabled. Each property setter stores its value and then raises
 * its event, even when the value has not changed.
 */
using System;

/// <summary>
/// A tab made of a button and the label with its title. Each change of state is raised for the tab's
/// view to show.
/// </summary>
public class UITab : IUITab
{
    private UIButtonBase button;
    private UILabel label;
    private bool isActive = true;
    private bool isSelected;
    private bool isEnabled = true;

    public event Action<bool> ActiveStateChanged;
    public event Action<bool> Selected;
    public event Action<bool> Enabled;
    public event Action<IUITab> Pressed;

    public UITab(UIButtonBase button, UILabel label)
    {
        this.button = button;
        this.label = label;
        // From construction on, the button's presses reach OnButtonPressed, so the button must not
        // be null.
        this.button.Pressed += OnButtonPressed;
    }

    public string Title
    {
        // Title can only be set, and it goes straight to the label's text.
        set { label.Text = value; }
    }

    public IUITabContent Content { get; set; }

    public bool IsActive
    {
        get { return isActive; }
        set
        {
            isActive = value;
            if (ActiveStateChanged != null)
            {
                ActiveStateChanged(value);
            }
        }
    }

    public bool IsSelected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            // Selecting shows the content and deselecting hides it; with no content, only the
            // Selected event is raised.
            if (Content != null)
            {
                Content.IsVisible = value;
            }
            if (Selected != null)
            {
                Selected(value);
            }
        }
    }

    public bool IsEnabled
    {
        get { return isEnabled; }
        set
        {
            isEnabled = value;
            if (Enabled != null)
            {
                Enabled(value);
            }
        }
    }

    private void OnButtonPressed(IPressable pressable)
    {
        // A press on an inactive or disabled tab is dropped, so a listener such as UITabsManager
        // keeps its current selection.
        if (isActive && isEnabled && Pressed != null)
        {
            Pressed(this);
        }
    }
}
