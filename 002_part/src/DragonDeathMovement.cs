using UnityEngine;

/// <summary>
/// The fall of a dead dragon: from where it died it falls ahead of itself to the floor, faster
/// and faster up to the settings' speed, and lies there.
/// </summary>
[System.Serializable]
public class DragonDeathMovement : DragonMovementBase
{
	[SerializeField]
	private DragonDeathMovementSettings settings;
	/// <summary>
	/// How far ahead of the place of death the dragon lands, for each unit of height.
	/// </summary>
	[SerializeField]
	private float forwardDistancePerHeight = 1f;

	private Transform parentTransform;
	private Vector3 fallPoint;

	public void Initialize(Transform parentTransform)
	{
		this.parentTransform = parentTransform;
	}

	/// <summary>
	/// The point on the floor where the fall ends.
	/// </summary>
	public void CalculatePath()
	{
		Vector3 position = parentTransform.position;
		Vector3 forward = parentTransform.forward;
		forward.y = 0f;
		fallPoint = new Vector3(position.x, 0f, position.z) + forward.normalized * position.y * forwardDistancePerHeight;
	}

	/// <summary>
	/// The helpers move a dead dragon by the state's rotation applied to Vector3.one, so the
	/// rotation points that vector at the fall point; the speed is cut to land on it.
	/// </summary>
	public void UpdateMovementState(DragonMovementState state)
	{
		Vector3 toFallPoint = fallPoint - parentTransform.position;
		float stepLength = Vector3.one.magnitude * Time.deltaTime;
		if (toFallPoint.sqrMagnitude < 0.0001f || stepLength <= 0f)
		{
			state.currentSpeed = 0f;
			state.angularSpeed = 0f;
			return;
		}

		InterpolateToDesiredSpeed(ref state.currentSpeed, settings.Speed, settings.Acceleration);
		state.currentSpeed = Mathf.Min(state.currentSpeed, toFallPoint.magnitude / stepLength);
		state.yawRotation = Quaternion.FromToRotation(Vector3.one, toFallPoint);
		state.angularSpeed = 0f;
	}
}
