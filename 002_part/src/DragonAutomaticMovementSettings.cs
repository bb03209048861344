/*
 * Holds editable values for turning a dragon that already sits at its target point: a speed factor
 * and a maximum turning speed.
 */
using UnityEngine;

public class DragonAutomaticMovementSettings : ScriptableObject {
    [SerializeField]
    private float rotationInDesiredPosSpeedFactor = 1f;
    [SerializeField]
    private float rotationInDesiredPosMaxSpeed = 120f;

    public float RotationInDesiredPosSpeedFactor {
        get { return rotationInDesiredPosSpeedFactor; }
    }

    public float RotationInDesiredPosMaxSpeed {
        get { return rotationInDesiredPosMaxSpeed; }
    }
}
