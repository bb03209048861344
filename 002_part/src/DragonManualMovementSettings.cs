/*
 * Holds editable limits for a player-steered dragon: top speeds forward and backward, linear
 * acceleration, and turning acceleration while reversing.
 */
using UnityEngine;

public class DragonManualMovementSettings : ScriptableObject {
    [SerializeField]
    private float maxSpeedWhenGoingBackwards = 5f;
    [SerializeField]
    private float maxSpeedWhenGoingForward = 10f;
    [SerializeField]
    private float movementAccel = 8f;
    [SerializeField]
    private float angularAccelWhenGoingBackwards = 40f;

    public float MaxSpeedWhenGoingBackwards {
        get { return maxSpeedWhenGoingBackwards; }
    }

    public float MaxSpeedWhenGoingForward {
        get { return maxSpeedWhenGoingForward; }
    }

    public float MovementAccel {
        get { return movementAccel; }
    }

    public float AngularAccelWhenGoingBackwards {
        get { return angularAccelWhenGoingBackwards; }
    }
}
