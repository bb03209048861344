/*
 * Shared turning math for dragon movement strategies. It accelerates and brakes a yaw angular
 * speed in degrees per second, so the dragon turns toward a target without overshooting, and it
 * rotates a yaw quaternion about the up axis by each frame's covered angle. Callers own the yaw
 * and angular speed and pass them by reference. Subclasses can override AngularAccel.
 */
using UnityEngine;

public abstract class DragonMovementBase {
    [SerializeField]
    private float maxAngularSpeed = 50f;

    [SerializeField]
    private float angularAccel = 50f;

    public float MaxAngularSpeed {
        get { return maxAngularSpeed; }
    }

    protected virtual float AngularAccel {
        get { return angularAccel; }
    }

    protected void SetRotationToMoveTowardPoint(Vector3 targetPoint, ref Quaternion yawRotation, ref float angularSpeed, Vector3 currentPosition) {
        float deltaAngle;
        UpdateAngularSpeedToReachPoint(targetPoint, yawRotation * Vector3.forward, ref angularSpeed, out deltaAngle, currentPosition);
        yawRotation = yawRotation * Quaternion.AngleAxis(deltaAngle, Vector3.up);
    }

    protected void SetRotation(ref Quaternion yawRotation, float angularSpeed) {
        float rotationAngle = GetAcceleratedDeltaMove(angularSpeed, AngularAccel);
        yawRotation = yawRotation * Quaternion.AngleAxis(rotationAngle, Vector3.up);
    }

    private void UpdateAngularSpeedToReachPoint(Vector3 targetPoint, Vector3 currentForward, ref float angularSpeed, out float yawAngleDelta, Vector3 currentPosition) {
        Vector3 vectorToTarget = targetPoint - currentPosition;

        // Within 5 units of the target (squared distance 25) the dragon stops steering and only
        // brakes.
        if (vectorToTarget.sqrMagnitude > 25f) {
            float angleToTarget = Helpers.GetAngleBetweenVectorsXZPlane(vectorToTarget, currentForward);

            // rayAngle is the time needed to brake to zero, and minAngle is the angle covered
            // while braking. For example, speed 50 and accel 50 give 1 second and 25 degrees, so
            // the dragon keeps accelerating only while more than 25 degrees, and more than 8,
            // remain.
            float rayAngle = angularSpeed / AngularAccel;
            float minAngle = 0.5f * AngularAccel * rayAngle * rayAngle;

            if (angleToTarget > 8f && (angleToTarget > minAngle)) {
                yawAngleDelta = GetAcceleratedDeltaMove(angularSpeed, AngularAccel);
                angularSpeed = Mathf.Min(angularSpeed + AngularAccel * Time.deltaTime, MaxAngularSpeed);
            }
            else if (angleToTarget < -8f && (angleToTarget < -minAngle)) {
                yawAngleDelta = GetAcceleratedDeltaMove(angularSpeed, -AngularAccel);
                angularSpeed = Mathf.Max(angularSpeed - AngularAccel * Time.deltaTime, -MaxAngularSpeed);
            }
            else {
                DeaccelerateRotationSpeed(ref angularSpeed, AngularAccel, out yawAngleDelta);
            }
        }
        else {
            DeaccelerateRotationSpeed(ref angularSpeed, AngularAccel, out yawAngleDelta);
        }
    }

    private static float GetAcceleratedDeltaMove(float speedLastFrame, float acceleration) {
        // Distance under constant acceleration, v*dt + a*dt*dt/2; with v 50, a 50 and dt 0.02 this
        // gives 1.01 degrees.
        return speedLastFrame * Time.deltaTime + .5f * acceleration * Time.deltaTime * Time.deltaTime;
    }

    private static void DeaccelerateRotationSpeed(ref float speed, float accel, out float yawAngleDelta) {
        float decelChange = accel * Time.deltaTime;
        // A positive speed that one step would not bring to zero is braked, and a negative speed
        // is stepped toward zero. Otherwise speed and delta snap to zero.
        if (speed > .01f && decelChange < speed) {
            yawAngleDelta = GetAcceleratedDeltaMove(speed, -accel);
            speed = speed - decelChange;
        }
        else if (speed < -.01f && decelChange > speed) {
            yawAngleDelta = GetAcceleratedDeltaMove(speed, accel);
            speed = speed + decelChange;
        }
        else {
            yawAngleDelta = 0f;
            speed = 0f;
        }
    }

    protected static void InterpolateToDesiredSpeed(ref float currentSpeed, float desiredSpeed, float accel) {
        // Moves by at most accel*dt per call, clamps at the goal and has a 0.01 dead band; for
        // example, 0 toward 10 at accel 8 with dt 0.5 gives 4.
        if (currentSpeed < desiredSpeed - .01f) {
            currentSpeed = Mathf.Min(currentSpeed + accel * Time.deltaTime, desiredSpeed);
        }
        else if (currentSpeed > desiredSpeed + .01f) {
            currentSpeed = Mathf.Max(currentSpeed - accel * Time.deltaTime, desiredSpeed);
        }
    }
}
