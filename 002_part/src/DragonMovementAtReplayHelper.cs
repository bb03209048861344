/*
 * Replays recorded dragon movement: SetDestination stores a target point and move type on the
 * replay strategy, and each Update advances the shared movement state and applies it to the
 * transform. Once the parent dragon reports it is dead, the death strategy drives the state
 * instead, and movement is no longer limited to the forward axis.
 */
using UnityEngine;

[System.Serializable]
public class DragonMovementAtReplayHelper : DragonMovementBaseHelper {
    [SerializeField]
    private DragonMovementSettings settings;
    [SerializeField]
    private DragonMovementAtReplayKingdom dragonMovement;
    [SerializeField]
    private DragonDeathMovement deathMovement;

    private DragonAtReplayKingdom parentDragon;

    public override DragonAutomaticMovement AutomaticMovement {
        get { return dragonMovement; }
    }

    public MoveTroopType MoveType {
        get { return dragonMovement.MoveType; }
    }

    public void Initialize(DragonAtReplayKingdom parentDragon) {
        this.parentDragon = parentDragon;
        dragonMovement.Initialize(parentDragon);
        deathMovement.Initialize(parentDragon.transform);
    }

    public void SetDestination(Vector3 destination, MoveTroopType moveType) {
        dragonMovement.MoveType = moveType;
        dragonMovement.DesiredDragonPosition = destination;
    }

    public void Update() {
        UpdateMovementState(1f);
        Move();
    }

    /// <summary>
    /// Checked every frame, so death takes over as soon as IsDead turns true.
    /// </summary>
    public override void UpdateMovementState(float speedMultiplier) {
        if (parentDragon.IsDead) {
            deathMovement.UpdateMovementState(movementState);
        }
        else {
            base.UpdateMovementState(speedMultiplier);
        }
    }

    private void Move() {
        // Roll uses the replay strategy's turning limit even during death.
        dragonMovement.ParentDragon.transform.rotation = movementState.GetRotation(dragonMovement.MaxAngularSpeed, settings.MaxRollRotation);
        Vector3 directionConstraint = parentDragon.IsDead ? Vector3.one : Vector3.forward;
        dragonMovement.ParentDragon.transform.position += movementState.CalcDeltaMove(directionConstraint);
    }

    public void OnDragonDeath() {
        deathMovement.CalculatePath();
    }
}
