using UnityEngine;

/// <summary>
/// The automatic flight of a dragon in a raid as the dragon drives it: where it should be, and
/// whether it is there.
/// </summary>
public interface IDragonAutoMovementAtEnemyKingdomBasicData
{
    Vector3 DesiredDragonPosition { get; set; }

    bool IsInDesiredPosition { get; }
}
