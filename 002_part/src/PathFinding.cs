using System;
using UnityEngine;

/// <summary>
/// Moves a unit toward its destination and tells its abilities when it has reached its target. The
/// unit turns toward the next point of its path. Moves of a troop are written to the replay.
/// </summary>
[Serializable]
public abstract class PathFinding : IPathFindingForTroopAbility
{
    /// <summary>
    /// Extra distance, in world units, within which a target counts as reached.
    /// </summary>
    private const float REACHED_TARGET_TOLERANCE = 0.5f;

    private Vector3 lastPosition;
    private bool isStopped = true;

    protected Transform ParentTransform { get; private set; }

    protected GroundTroopAtEnemyKingdom ParentTroop { get; private set; }

    public AttackableElement CurrentTarget { get; private set; }

    public bool CanJumpOverWalls { get; set; }

    /// <summary>
    /// The wall the unit is held at, or null; only path finding that follows off-mesh links sets it.
    /// </summary>
    public virtual AttackableElement CurrentBlockingWall
    {
        get { return null; }
    }

    public Vector3 Position
    {
        get { return ParentTransform.position; }
        protected set { ParentTransform.position = value; }
    }

    /// <summary>
    /// Speed of the last frame, in world units per second.
    /// </summary>
    public float CurrentSpeed { get; private set; }

    /// <summary>
    /// The troop's speed multiplier; 1 for units that are not troops.
    /// </summary>
    protected float MovementSpeedMultiplier
    {
        get { return ParentTroop != null ? ParentTroop.MovementSpeedMultiplier : 1f; }
    }

    public abstract Vector3 NextPathNodePoint { get; }

    protected abstract Vector3 Destination { get; set; }

    public abstract float AngularSpeed { get; }

    public abstract float StoppingDistance { set; protected get; }

    /// <summary>
    /// The stopping distance the unit started with, that melee abilities keep.
    /// </summary>
    public float OriginalStoppingDistance { get; private set; }

    /// <summary>
    /// With a target: within stopping distance of its collider. Without one: within stopping
    /// distance of the destination, or stopped.
    /// </summary>
    public bool HasReachedTarget
    {
        get
        {
            if (CurrentTarget != null)
            {
                return CurrentTarget.GetDistanceToCollider(Position) <= StoppingDistance + REACHED_TARGET_TOLERANCE;
            }
            Vector3 toDestination = Destination - Position;
            toDestination.y = 0;
            return isStopped || toDestination.magnitude <= StoppingDistance + REACHED_TARGET_TOLERANCE;
        }
    }

    public virtual void Initialize(Transform parentTransform, GroundTroopAtEnemyKingdom parentTroop)
    {
        ParentTransform = parentTransform;
        ParentTroop = parentTroop;
        OriginalStoppingDistance = StoppingDistance;
        lastPosition = parentTransform.position;
    }

    /// <summary>
    /// Heads for the target; a new target is written to the replay.
    /// </summary>
    public void GoTowardTarget(AttackableElement target)
    {
        bool isNewTarget = target != CurrentTarget || isStopped;
        CurrentTarget = target;
        isStopped = false;
        Destination = target.Position;
        if (isNewTarget)
        {
            RecordMove(target.Position, true);
        }
    }

    /// <summary>
    /// Heads for a point, with no target.
    /// </summary>
    public void GoTowardTarget(Vector3 targetPosition)
    {
        CurrentTarget = null;
        isStopped = false;
        Destination = targetPosition;
    }

    /// <summary>
    /// Stays where it is; canAttack tells the replay whether the unit attacks from there.
    /// </summary>
    public virtual void Stop(bool canAttack)
    {
        if (!isStopped)
        {
            isStopped = true;
            RecordMove(CurrentTarget != null ? CurrentTarget.Position : Position, canAttack);
        }
    }

    public abstract void Warp(Vector3 position);

    public virtual void Update()
    {
        float deltaTime = Time.deltaTime;
        Vector3 moved = Position - lastPosition;
        moved.y = 0;
        CurrentSpeed = deltaTime > 0 ? moved.magnitude / deltaTime : 0f;
        lastPosition = Position;
        UpdateRotation(deltaTime);
    }

    public virtual void OnParentDead()
    {
        Stop(false);
    }

    public virtual void OnDrawGizmos()
    {
        Gizmos.DrawLine(Position, NextPathNodePoint);
    }

    private void UpdateRotation(float deltaTime)
    {
        Vector3 direction = NextPathNodePoint - Position;
        direction.y = 0;
        if (direction.sqrMagnitude > 0.0001f && CurrentSpeed > 0)
        {
            Quaternion wanted = Quaternion.LookRotation(direction);
            ParentTransform.rotation = Quaternion.RotateTowards(ParentTransform.rotation, wanted, AngularSpeed * deltaTime);
        }
    }

    private void RecordMove(Vector3 targetPosition, bool canAttack)
    {
        if (ParentTroop != null && EnemyTownManager.Instance != null)
        {
            IReplayEventRecorder recorder = EnemyTownManager.Instance.ReplayEventRecorder;
            recorder.RecordMoveTroop(ParentTroop.ID, Destination, targetPosition, ParentTroop.LastTimeInRecord, canAttack);
            ParentTroop.LastTimeInRecord = recorder.CurrentRecordTime;
        }
    }
}
