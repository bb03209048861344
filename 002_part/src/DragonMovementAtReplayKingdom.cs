/*
 * Automatic dragon movement specialised for replays. The move type decides whether the dragon
 * moves like a normal troop, with base automatic acceleration and speed, or like a steered spell
 * move, with manual-mode acceleration and the forward top speed or the negated backward top speed.
 * When already in its desired position, it keeps turning toward the parent dragon's destination
 * point.
 */
using UnityEngine;

[System.Serializable]
public class DragonMovementAtReplayKingdom : DragonAutomaticMovement {
    [SerializeField]
    private DragonAutomaticMovementSettings automaticSettings;
    [SerializeField]
    private DragonManualMovementSettings manualSettings;

    private DragonAtReplayKingdom parentDragon;
    public DragonAtReplayKingdom ParentDragon {
        get { return parentDragon; }
    }

    public MoveTroopType MoveType {
        get; set;
    }

    /// <summary>
    /// Both spell move types use the manual acceleration; only Troop falls back to the base value.
    /// </summary>
    protected override float MovementAcceleration {
        get {
            if (MoveType == MoveTroopType.Troop) {
                return base.MovementAcceleration;
            }
            else if (MoveType == MoveTroopType.SpellBackward) {
                return manualSettings.MovementAccel;
            }
            else {
                return manualSettings.MovementAccel;
            }
        }
    }

    protected override float DesiredSpeed {
        get {
            if (MoveType == MoveTroopType.Troop) {
                return base.DesiredSpeed;
            }
            else if (MoveType == MoveTroopType.SpellForward) {
                return manualSettings.MaxSpeedWhenGoingForward;
            }
            else if (MoveType == MoveTroopType.SpellBackward) {
                return -manualSettings.MaxSpeedWhenGoingBackwards;
            }
            else {
                // Any other move type yields a desired speed of zero.
                return 0f;
            }
        }
    }

    public void Initialize(DragonAtReplayKingdom parent) {
        parentDragon = parent;
        Initialize(parent.transform, MainConfig.Instance.DragonFlightHeight);
    }

    protected override void UpdateRotationInDesiredPosition(DragonMovementState state) {
        Vector3 destinationXZ = parentDragon.DestinationPoint;
        destinationXZ.y = 0f;
        Vector3 positionXZ = ParentDragon.Position;
        positionXZ.y = 0f;
        // The comparison ignores height, so a destination directly above or below the dragon
        // causes no rotation.
        if (destinationXZ != positionXZ) {
            RotateWithLockedTarget(state, parentDragon.DestinationPoint,
                                   automaticSettings.RotationInDesiredPosSpeedFactor,
                                   automaticSettings.RotationInDesiredPosMaxSpeed);
        }
    }
}
