/*
 * Inspector-serialized movement settings: controller, speed, acceleration, turning and stopping
 * distance.
 */
using System;
using UnityEngine;

[Serializable]
public class AirElementalMovement
{
    public CharacterController charController;
    public float speed;
    public float acceleration;
    public float angularSpeed;
    public float stoppingDistance;
}
