/*
 * Holds the editable maximum roll angle, in degrees, for dragon banking.
 */
using UnityEngine;

public class DragonMovementSettings : ScriptableObject {
    [SerializeField]
    private float maxRollRotation = 65f;

    public float MaxRollRotation {
        get { return maxRollRotation; }
    }
}
