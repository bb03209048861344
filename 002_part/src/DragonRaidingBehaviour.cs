/*
 * Camera behaviour that follows the selected dragon. Each UpdateParams call eases the camera
 * toward a point offset in the dragon's local frame. It also eases toward the dragon's rotation
 * plus a pitch that grows with manual speed, sets a fixed field of view, and records the dragon
 * position for the controller.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonRaidingBehaviour : ICameraBehaviour
{
	#region Private
	[SerializeField]
	private Vector3 positionOffset;
	[SerializeField]
	private float rotationOffsetXMinSpeed;
	[SerializeField]
	private float rotationOffsetXMaxSpeed;
	[SerializeField]
	private float positionInterpSpeed;
	[SerializeField]
	private float rotationInterpSpeed;
	[SerializeField]
	private float fov;

	private DragonAtEnemyKingdom Dragon
	{
		get { return EnemyKingdomManager.Instance.SelectedDragon; }
	}

	private Vector3 DesiredPosition
	{
		get { return Dragon.Position + Dragon.Rotation * positionOffset; }
	}

	private Quaternion DesiredRotation
	{
		get
		{
			// Mathf.Lerp clamps the speed fraction, so the pitch stays between the two settings;
			// for example, 10 and 30 at half speed give 20 degrees.
			float rotationOffsetX = Mathf.Lerp(rotationOffsetXMinSpeed, rotationOffsetXMaxSpeed,
				Dragon.Movement.ManualModeCurrentSpeedPct);
			return Dragon.Rotation * Quaternion.Euler(new Vector3(rotationOffsetX, 0f, 0f));
		}
	}
	#endregion

	public Vector3 LastDragonPosition { get; private set; }
	public CameraParams DesiredParams { get { return new CameraParams(DesiredPosition, DesiredRotation.eulerAngles, fov); } }
	public bool IsEnabled { get; private set; }

	public void Enable(CameraParams cameraParams)
	{
		IsEnabled = true;
	}

	public void Disable(CameraParams cameraParams)
	{
		IsEnabled = false;
	}

	public void InitialUpdateParams(CameraParams cameraParams, Vector3 levelLimitMin, Vector3 levelLimitMax) { }

	public void UpdateParams(CameraParams cameraParams)
	{
		if (Dragon != null)
		{
			LastDragonPosition = Dragon.Position;
			// Closes a fixed fraction of the remaining gap each frame; for example, speed 5 at
			// deltaTime 0.02 covers 10 percent, so the camera lags and then settles.
			cameraParams.position += (DesiredPosition - cameraParams.position) * positionInterpSpeed * Time.deltaTime;
			cameraParams.rotation = Quaternion.Lerp(Quaternion.Euler(cameraParams.rotation),
				DesiredRotation, rotationInterpSpeed * Time.deltaTime).eulerAngles;
			cameraParams.fov = fov;
		}
	}
}
