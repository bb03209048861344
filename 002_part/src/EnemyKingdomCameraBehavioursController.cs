/*
 * Enemy-kingdom camera controller that switches three behaviours each frame based on raid state.
 * When a raid runs and the selected dragon is alive and in manual mode, interpolation first moves
 * the camera to the raiding view, and raiding takes over once that interpolation ends. When manual
 * raiding stops, the camera interpolates back toward the dragon's last position and raiding is
 * disabled. Shaking is switched off whenever manual raiding is not running, and pan, zoom and
 * rotate are blocked while raiding or interpolating is enabled.
 */
using UnityEngine;

public class EnemyKingdomCameraBehavioursController : CameraBehavioursController
{
	#region Private
	[SerializeField]
	private DragonRaidingBehaviour raiding;
	[SerializeField]
	private StaticInterpolatedCameraBehaviour interpolating;
	[SerializeField]
	private ShakeCameraBehaviour shaking;

	private bool IsRaidingDragon { get { return EnemyKingdomManager.Instance.SelectedDragonIsAlive && EnemyKingdomManager.Instance.IsInDragonManualMode; } }
	private bool IsRaidRunning { get { return EnemyKingdomManager.Instance.RaidIsRunning; } }
	public bool IsRaidingBehaviourActive { get { return raiding.IsEnabled; } }
	protected override bool CanPan { get { return base.CanPan && !raiding.IsEnabled && !interpolating.IsEnabled; } }
	protected override bool CanZoom { get { return !raiding.IsEnabled && !interpolating.IsEnabled; } }
	protected override bool CanRotate { get { return !raiding.IsEnabled && !interpolating.IsEnabled; } }
	#endregion

	public static new EnemyKingdomCameraBehavioursController Instance
	{
		// The as cast gives null when the active controller is some other type.
		get { return CameraBehavioursController.Instance as EnemyKingdomCameraBehavioursController; }
	}

	#region CameraBehavioursController Method Overrides
	protected override void InitializeBehaviours()
	{
		base.InitializeBehaviours();
		InitializeRaidingBehaviour();
		InitializeInterpolatingBehaviour();
		InitializeShakingBehaviour();
	}
	/// <summary>
	/// Each behaviour is registered and then disabled, so all three start off until Update or Shake
	/// enables them.
	/// </summary>
	private void InitializeRaidingBehaviour()
	{
		CamManager.AddBehaviour(raiding);
		CamManager.DisableBehaviour(raiding);
	}
	private void InitializeInterpolatingBehaviour()
	{
		CamManager.AddBehaviour(interpolating);
		CamManager.DisableBehaviour(interpolating);
	}
	private void InitializeShakingBehaviour()
	{
		CamManager.AddBehaviour(shaking);
		CamManager.DisableBehaviour(shaking);
	}
	#endregion

	#region Update
	protected override void Update()
	{
		// Interpolating is updated before raiding, so raiding can start only on a later frame,
		// after the interpolation toward its view has begun and finished. The base update runs
		// after these switches.
		UpdateInterpolating();
		UpdateRaiding();
		UpdateShaking();
		base.Update();
	}
	private void UpdateInterpolating()
	{
		if (IsRaidRunning && IsRaidingDragon && !interpolating.IsEnabled && !raiding.IsEnabled)
		{
			interpolating.Setup(raiding.DesiredParams);
			CamManager.EnableBehaviour(interpolating);
		}
		else if (!IsRaidingDragon && interpolating.IsEnabled && !interpolating.IsInterpolatingBack)
		{
			interpolating.InterpolateBackAndDisableLookingAt(raiding.LastDragonPosition);
		}
	}
	private void UpdateRaiding()
	{
		if (IsRaidRunning && IsRaidingDragon && interpolating.IsEnabled && !interpolating.IsInterpolating && !raiding.IsEnabled)
		{
			CamManager.EnableBehaviour(raiding);
		}
		else if (!IsRaidingDragon && raiding.IsEnabled)
		{
			CamManager.DisableBehaviour(raiding);
		}
	}
	private void UpdateShaking()
	{
		if (!IsRaidRunning || !IsRaidingDragon)
		{
			CamManager.DisableBehaviour(shaking);
		}
	}
	#endregion

	#region Shake
	public void Shake(float duration)
	{
		shaking.Setup(duration);
		CamManager.EnableBehaviour(shaking);
	}
	#endregion
}
