using System;
using UnityEngine;

/// <summary>
/// Steers the ridden dragon toward a point as the player would with the joystick: ahead as far
/// as the point lies ahead, turning toward it. While it is active the raid's input controllers
/// are off, so the player's input does not overwrite its own.
/// </summary>
[Serializable]
public class SimulatedJoystick
{
	/// <summary>
	/// How near the dragon must come to the point, on the floor.
	/// </summary>
	[SerializeField]
	private float reachDistance = 3f;
	/// <summary>
	/// The angle to the point at which the joystick is pushed fully aside.
	/// </summary>
	[SerializeField]
	private float fullTurnAngle = 45f;

	private bool isActive;

	private DragonAtEnemyKingdom Dragon
	{
		get { return EnemyKingdomManager.Instance.SelectedDragon; }
	}

	/// <summary>
	/// Turning it off lets the joystick go: the dragon stops and the player's input is back.
	/// </summary>
	public bool IsActive
	{
		get { return isActive; }
		set
		{
			isActive = value;
			InputControllersForDragonAtRaid.Instance.enabled = !value;
			if (!value)
			{
				Push(Vector3.zero);
			}
		}
	}

	public bool HasReachedTarget { get; private set; }

	/// <summary>
	/// Called each frame while the dragon goes to the point. Once it is within reach, the
	/// joystick lets go and HasReachedTarget stays true.
	/// </summary>
	public void UpdateMovementTo(Vector3 target)
	{
		Vector3 toTarget = target - Dragon.FloorPosition;
		toTarget.y = 0f;
		if (toTarget.magnitude <= reachDistance)
		{
			HasReachedTarget = true;
			Push(Vector3.zero);
			return;
		}

		Vector3 forward = Dragon.transform.forward;
		forward.y = 0f;
		// Positive to the right of the dragon's heading, as a positive turn goes.
		float angle = Vector3.Angle(forward, toTarget) * Mathf.Sign(Vector3.Cross(forward, toTarget).y);
		// Pushed less forward the more the point lies aside, so the dragon turns toward it rather
		// than circling it.
		float ahead = Mathf.Max(0f, Mathf.Cos(angle * Mathf.Deg2Rad));
		Push(new Vector3(ahead, 0f, Mathf.Clamp(angle / fullTurnAngle, -1f, 1f)));
	}

	/// <summary>
	/// x is the push forward, z the push aside, as the dragon's manual movement reads them.
	/// </summary>
	private void Push(Vector3 direction)
	{
		Dragon.Movement.ManualMovementBasicData.InputDirection = direction;
	}
}
