using System;

/// <summary>
/// The shield that keeps other players from raiding the player; going to raid someone gives it up.
/// The session keeps no shield time in this version, so nothing stands in the way of a raid.
/// </summary>
public class PlayerShield
{
    /// <summary>
    /// Calls back when the player may go to raid.
    /// </summary>
    public void ValidateConditionsForPVP(Action onValidated)
    {
        onValidated();
    }
}
