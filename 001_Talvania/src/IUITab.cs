using System;

/// <summary>
/// A tab of a tabs view. An active tab shows; an enabled one can be pressed; the selected one shows
/// its content.
/// </summary>
public interface IUITab
{
    event Action<bool> ActiveStateChanged;
    event Action<bool> Selected;
    event Action<bool> Enabled;
    event Action<IUITab> Pressed;

    string Title { set; }

    IUITabContent Content { get; set; }

    bool IsActive { get; set; }

    bool IsSelected { get; set; }

    bool IsEnabled { get; set; }
}
