/*
 * Movement state shared between strategies and helpers: a yaw heading, a turning speed and a
 * forward speed, from which it derives a banked rotation and each frame's displacement.
 */
using UnityEngine;

[System.Serializable]
public class DragonMovementState {
    public Quaternion yawRotation = Quaternion.identity;
    public float angularSpeed;
    public float currentSpeed;

    public Quaternion GetRotation(float maxAngularSpeed, float maxRollRotation) {
        Quaternion rollRotLocal = Quaternion.AngleAxis(GetRollAngle(maxAngularSpeed, maxRollRotation), Vector3.forward);
        return yawRotation * rollRotLocal;
    }

    private float GetRollAngle(float maxAngularSpeed, float maxRollRotation) {
        // Roll is proportional and opposite to turn rate; angular speed 25 with limit 50 and
        // maximum roll 65 banks -32.5 degrees.
        float speed01 = angularSpeed / maxAngularSpeed;
        return speed01 * -maxRollRotation;
    }

    public Vector3 CalcDeltaMove(Vector3 directionConstraint) {
        return yawRotation * directionConstraint * currentSpeed * Time.deltaTime;
    }
}
