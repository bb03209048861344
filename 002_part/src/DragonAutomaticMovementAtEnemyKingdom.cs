using UnityEngine;

/// <summary>
/// The automatic flight of a dragon in a raid: it flies to where it is sent, and once there it
/// turns to face its target. Each new destination is written to the replay.
/// </summary>
[System.Serializable]
public class DragonAutomaticMovementAtEnemyKingdom : DragonAutomaticMovement, IDragonAutoMovementAtEnemyKingdomBasicData
{
    [SerializeField]
    private DragonAutomaticMovementSettings automaticSettings;

    private DragonAtEnemyKingdom parentDragon;

    /// <summary>
    /// Setting the destination through the dragon's data also records the move.
    /// </summary>
    Vector3 IDragonAutoMovementAtEnemyKingdomBasicData.DesiredDragonPosition
    {
        get { return DesiredDragonPosition; }
        set
        {
            DesiredDragonPosition = value;
            parentDragon.Recorder.CheckAutomaticMovementRecordState(DesiredDragonPosition);
        }
    }

    public void Initialize(DragonAtEnemyKingdom parent)
    {
        parentDragon = parent;
        Initialize(parent.transform, MainConfig.Instance.DragonFlightHeight);
    }

    public void TryRecordMovement(bool canMove)
    {
        parentDragon.Recorder.TryRecordAutomaticMovement(IsInDesiredPosition, canMove, DesiredDragonPosition);
    }

    /// <summary>
    /// There, the dragon turns toward its target; without one it stops turning.
    /// </summary>
    protected override void UpdateRotationInDesiredPosition(DragonMovementState state)
    {
        AttackableElement target = parentDragon.CurrentTarget;
        if (target != null && automaticSettings != null)
        {
            RotateWithLockedTarget(state, target.Position, automaticSettings.RotationInDesiredPosSpeedFactor, automaticSettings.RotationInDesiredPosMaxSpeed);
        }
        else
        {
            base.UpdateRotationInDesiredPosition(state);
        }
    }
}
