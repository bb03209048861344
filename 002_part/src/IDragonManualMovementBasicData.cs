using UnityEngine;

/// <summary>
/// The ridden flight of a dragon in a raid as the player's input drives it: forward in x, turn in
/// z, each from -1 to 1.
/// </summary>
public interface IDragonManualMovementBasicData
{
    Vector3 InputDirection { get; set; }
}
