using UnityEngine;

/// <summary>
/// Flies a dragon by itself to its desired position at flight height: it turns towards the point,
/// speeds up to its cruise speed and slows down in time to stop there. Once there it holds its
/// place.
/// </summary>
[System.Serializable]
public class DragonAutomaticMovement : DragonMovementBase
{
	[SerializeField]
	private float maxSpeed = 10f;
	[SerializeField]
	private float movementAcceleration = 8f;
	/// <summary>
	/// Distance on the floor plane within which the dragon counts as there.
	/// </summary>
	[SerializeField]
	private float desiredPositionRadius = 1f;

	private Transform parentTransform;
	private float yPosition;
	private Vector3 desiredDragonPosition;

	/// <summary>
	/// Always at flight height, whatever height is given.
	/// </summary>
	public Vector3 DesiredDragonPosition
	{
		get { return desiredDragonPosition; }
		set { desiredDragonPosition = new Vector3(value.x, yPosition, value.z); }
	}

	public bool IsInDesiredPosition
	{
		get { return DistanceToDesiredPosition <= desiredPositionRadius; }
	}

	protected virtual float MovementAcceleration
	{
		get { return movementAcceleration; }
	}

	/// <summary>
	/// The cruise speed, or less near the point: the speed from which braking stops the dragon
	/// there, v = sqrt(2·a·d). Zero once there.
	/// </summary>
	protected virtual float DesiredSpeed
	{
		get
		{
			if (IsInDesiredPosition)
			{
				return 0f;
			}
			return Mathf.Min(maxSpeed, Mathf.Sqrt(2f * MovementAcceleration * DistanceToDesiredPosition));
		}
	}

	private float DistanceToDesiredPosition
	{
		get
		{
			Vector3 offset = desiredDragonPosition - parentTransform.position;
			offset.y = 0f;
			return offset.magnitude;
		}
	}

	/// <summary>
	/// The dragon is put at flight height and wants to stay where it is.
	/// </summary>
	public void Initialize(Transform parentTransform, float yPosition)
	{
		this.parentTransform = parentTransform;
		this.yPosition = yPosition;
		Vector3 position = parentTransform.position;
		parentTransform.position = new Vector3(position.x, yPosition, position.z);
		DesiredDragonPosition = position;
	}

	/// <summary>
	/// Turns and speeds the state up or down for this frame; a dragon that can't move brakes.
	/// </summary>
	public void UpdateMovementState(DragonMovementState state, float speedMultiplier, bool canMove)
	{
		if (IsInDesiredPosition)
		{
			UpdateRotationInDesiredPosition(state);
		}
		else
		{
			SetRotationToMoveTowardPoint(desiredDragonPosition, ref state.yawRotation, ref state.angularSpeed, parentTransform.position);
		}

		float desiredSpeed = canMove ? DesiredSpeed * speedMultiplier : 0f;
		InterpolateToDesiredSpeed(ref state.currentSpeed, desiredSpeed, MovementAcceleration);
	}

	/// <summary>
	/// There, the dragon stops turning.
	/// </summary>
	protected virtual void UpdateRotationInDesiredPosition(DragonMovementState state)
	{
		SetRotationToMoveTowardPoint(parentTransform.position, ref state.yawRotation, ref state.angularSpeed, parentTransform.position);
	}

	/// <summary>
	/// Turns straight towards the target, faster the farther it is off the heading: speedFactor
	/// degrees a second for each degree, up to maxSpeed degrees a second, never past it.
	/// </summary>
	protected void RotateWithLockedTarget(DragonMovementState state, Vector3 target, float speedFactor, float maxSpeed)
	{
		float angleToTarget = Helpers.GetAngleBetweenVectorsXZPlane(target - parentTransform.position, state.yawRotation * Vector3.forward);
		float angularSpeed = Mathf.Clamp(angleToTarget * speedFactor, -maxSpeed, maxSpeed);
		float deltaAngle = angularSpeed * Time.deltaTime;
		if (Mathf.Abs(deltaAngle) > Mathf.Abs(angleToTarget))
		{
			deltaAngle = angleToTarget;
		}

		state.yawRotation = state.yawRotation * Quaternion.AngleAxis(deltaAngle, Vector3.up);
		state.angularSpeed = Mathf.Clamp(angularSpeed, -MaxAngularSpeed, MaxAngularSpeed);
	}
}
