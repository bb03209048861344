using UnityEngine;

/// <summary>
/// Basic class for buildings that might attack and defend target.
/// </summary>
/// <seealso cref="AttackableBuildingBase" />
public abstract class AttackableBuildingForDefense : AttackableBuildingBase {
    /// <summary>
    /// The last building's "disable" state, using for checks
    /// </summary>
    private bool lastIsDisableState;
    /// <summary>
    /// Time when building was disable
    /// </summary>
    private float startTimeDisable;

    /// <summary>
    /// Update this instance.
    /// </summary>
    protected override void Update() {
        base.Update();
        // Runs after base.Update so the disable state recorded here is the one left by this
        // frame's base logic.
        CheckRecordDisable(StatusModifiers.IsDisabled);
    }

    /// <summary>
    /// Check disabling state for replayer
    /// </summary>
    /// <param name="isDisable">If set to <c>true</c> is disable.</param>
    private void CheckRecordDisable(bool isDisable) {
        // Only edges matter: the start time is taken when disabling begins and an event is written
        // when it ends, so a steady state writes nothing.
        if (isDisable != lastIsDisableState) {
            if (isDisable) {
                startTimeDisable = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
            }
            else {
                RecordDisableBuilding();
            }
        }

        // Stored every frame so the next call compares against this frame's state.
        lastIsDisableState = isDisable;
    }

    /// <summary>
    /// Records the disable building for replayer
    /// </summary>
    private void RecordDisableBuilding() {
        EnemyTownManager.Instance.ReplayEventRecorder.RecordDisableBuilding(ID, startTimeDisable);
    }

    /// <summary>
    /// Raises the dead event.
    /// </summary>
    protected override void OnDead() {
        // A building that dies while disabled never sees the disabled-to-enabled edge, so its open
        // disable period is written here or it would be lost.
        if (StatusModifiers.IsDisabled) {
            RecordDisableBuilding();
        }

        base.OnDead();
    }
}
