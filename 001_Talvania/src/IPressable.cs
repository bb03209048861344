using System;

/// <summary>
/// Something the player presses, like a button.
/// </summary>
public interface IPressable
{
    event Action<IPressable> Pressed;

    bool IsVisible { get; set; }
}
