/*
 * Moves a dragon in an enemy kingdom through one of three movement strategies (manual, automatic
 * or death), chosen each frame by the DragonMode passed to Update. All three share one
 * DragonMovementState: the chosen strategy updates speed and yaw, then the helper applies the
 * rotation with roll to the transform and moves the CharacterController. Initialize must be called
 * with the owning dragon before Update.
 */
using UnityEngine;

[System.Serializable]
public class DragonMovementAtEnemyKingdomHelper {
    [SerializeField]
    private DragonManualMovement manualModeMovement;
    [SerializeField]
    private DragonAutomaticMovementAtEnemyKingdom automaticModeMovement;
    [SerializeField]
    private DragonDeathMovement deathMovement;
    [SerializeField]
    private DragonMovementSettings settings;

    private CharacterController charController;
    /// <summary>
    /// Kept across frames and shared by every mode, so speed and heading carry over when the mode
    /// changes.
    /// </summary>
    private DragonMovementState movementState = new DragonMovementState();

    public IDragonManualMovementBasicData ManualMovementBasicData {
        get { return manualModeMovement; }
    }

    public IDragonAutoMovementAtEnemyKingdomBasicData AutoMovementBasicData {
        get { return automaticModeMovement; }
    }

    public float CurrentMovementSpeed {
        get { return movementState.currentSpeed; }
        set { movementState.currentSpeed = value; }
    }

    public float ManualModeCurrentSpeedPct {
        get { return manualModeMovement.CurrentSpeedPct(CurrentMovementSpeed); }
    }

    public void Initialize(DragonAtEnemyKingdom parent) {
        GetCharacterController(parent);
        manualModeMovement.Initialize(parent);
        automaticModeMovement.Initialize(parent);
        deathMovement.Initialize(parent.transform);
    }

    private void GetCharacterController(DragonAtEnemyKingdom parent) {
        charController = (CharacterController)parent.GetComponent(typeof(CharacterController));
        if (charController == null) {
            Debug.LogError("CharacterController component not found", parent);
        }
    }

    public void Update(DragonMode currentMode, Transform parentTransform, float speedMultiplier, bool canMove) {
        UpdateMovementState(currentMode, speedMultiplier, canMove);

        // Rotation is set even when canMove is false, and the roll scales with the current
        // strategy's maximum turning speed.
        parentTransform.rotation = movementState.GetRotation(CurrentMovement(currentMode).MaxAngularSpeed, settings.MaxRollRotation);

        if (canMove) {
            // Death lets the state's speed apply along all three local axes, while the other modes
            // move only forward.
            Vector3 directionConstraint = (currentMode == DragonMode.Death) ? Vector3.one : Vector3.forward;
            charController.Move(movementState.CalcDeltaMove(directionConstraint));
        }
        TryRecordMove(currentMode, canMove);
    }

    /// <summary>
    /// Death records nothing; only automatic and manual modes record, and only automatic receives
    /// canMove.
    /// </summary>
    private void TryRecordMove(DragonMode currentMode, bool canMove) {
        switch (currentMode) {
            case DragonMode.Automatic:
                automaticModeMovement.TryRecordMovement(canMove);
                break;
            case DragonMode.Manual:
                manualModeMovement.TryRecordMovement();
                break;
        }
    }

    private void UpdateMovementState(DragonMode currentMode, float speedMultiplier, bool canMove) {
        switch (currentMode) {
            case DragonMode.Automatic:
                automaticModeMovement.UpdateMovementState(movementState, speedMultiplier, canMove);
                break;
            case DragonMode.Manual:
                manualModeMovement.UpdateMovementState(movementState, speedMultiplier);
                break;
            case DragonMode.Death:
                deathMovement.UpdateMovementState(movementState);
                break;
            default:
                Debug.LogWarning("Unrecognized dragon mode: " + currentMode);
                break;
        }
    }

    /// <summary>
    /// Picks the strategy whose maximum angular speed drives the roll angle.
    /// </summary>
    private DragonMovementBase CurrentMovement(DragonMode currentMode) {
        switch (currentMode) {
            case DragonMode.Automatic:
                return automaticModeMovement;
            case DragonMode.Manual:
                return manualModeMovement;
            case DragonMode.Death:
                return deathMovement;
            default:
                Debug.LogWarning("Unrecognized dragon mode: " + currentMode);
                return null;
        }
    }

    public void OnParentDead() {
        // Forwards to the death strategy's path calculation, separately from the per-frame Update.
        deathMovement.CalculatePath();
    }
}
