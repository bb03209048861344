/*
 * Base for helpers that drive a dragon through one automatic movement strategy: subclasses supply
 * the strategy, and the helper owns the state it updates, with movement always allowed.
 */
using UnityEngine;

public abstract class DragonMovementBaseHelper  {
    protected DragonMovementState movementState = new DragonMovementState();

    public bool IsInDesiredPosition {
        get { return AutomaticMovement.IsInDesiredPosition; }
    }

    public abstract DragonAutomaticMovement AutomaticMovement { get; }

    protected void Initialize(Transform parentTransform, float yPosition) {
        AutomaticMovement.Initialize(parentTransform, yPosition);
    }

    public virtual void UpdateMovementState(float speedMultiplier) {
        AutomaticMovement.UpdateMovementState(movementState, speedMultiplier, true);
    }
}
