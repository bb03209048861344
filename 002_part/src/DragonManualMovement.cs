using UnityEngine;

/// <summary>
/// The flight of a ridden dragon: the input's forward part sets the speed, up to the settings'
/// forward or backward maximum, and its side part turns the dragon. The flight is written to the
/// replay every half second.
/// </summary>
[System.Serializable]
public class DragonManualMovement : DragonMovementBase, IDragonManualMovementBasicData
{
    [SerializeField]
    private DragonManualMovementSettings settings;

    private DragonAtEnemyKingdom parentDragon;

    public Vector3 InputDirection { get; set; }

    private bool IsGoingBackwards
    {
        get { return InputDirection.x < 0; }
    }

    /// <summary>
    /// Turning backwards is slower, as the settings say.
    /// </summary>
    protected override float AngularAccel
    {
        get { return IsGoingBackwards ? settings.AngularAccelWhenGoingBackwards : base.AngularAccel; }
    }

    public void Initialize(DragonAtEnemyKingdom parent)
    {
        parentDragon = parent;
    }

    /// <summary>
    /// The speed as a part of the forward maximum, from 0 to 1; going backwards counts as 0.
    /// </summary>
    public float CurrentSpeedPct(float currentSpeed)
    {
        return Mathf.Clamp01(currentSpeed / settings.MaxSpeedWhenGoingForward);
    }

    public void UpdateMovementState(DragonMovementState state, float speedMultiplier)
    {
        float forward = Mathf.Clamp(InputDirection.x, -1f, 1f);
        float maxSpeed = forward >= 0 ? settings.MaxSpeedWhenGoingForward : settings.MaxSpeedWhenGoingBackwards;
        float desiredSpeed = forward * maxSpeed * speedMultiplier;
        InterpolateToDesiredSpeed(ref state.currentSpeed, desiredSpeed, settings.MovementAccel);

        float turn = Mathf.Clamp(InputDirection.z, -1f, 1f);
        state.angularSpeed = turn * MaxAngularSpeed;
        // Without a turn asked for, the dragon keeps its heading.
        if (turn != 0)
        {
            SetRotation(ref state.yawRotation, state.angularSpeed);
        }
    }

    public void TryRecordMovement()
    {
        MoveTroopType moveType = IsGoingBackwards ? MoveTroopType.SpellBackward : MoveTroopType.SpellForward;
        parentDragon.Recorder.TryRecordManualMovement(moveType);
    }
}
