/*
 * Holds the editable speed and acceleration values for a dragon's movement after death.
 */
using UnityEngine;

public class DragonDeathMovementSettings : ScriptableObject {
    [SerializeField]
    private float speed = 5f;
    [SerializeField]
    private float acceleration = 5f;

    public float Speed {
        get { return speed; }
    }

    public float Acceleration {
        get { return acceleration; }
    }
}
