/*
 * Camera controller with one interpolated behaviour, which is registered disabled at start.
 * Interpolate configures and enables it, and pan, zoom and rotate stay blocked while it is
 * enabled.
 */
using System;
using UnityEngine;

public class MyKingdomCameraBehavioursController : CameraBehavioursController
{
	#region Private
	[SerializeField]
	private InterpolatedCameraBehaviour interpolating;

	protected override bool CanPan { get { return base.CanPan && !interpolating.IsEnabled; } }
	protected override bool CanZoom { get { return !interpolating.IsEnabled; } }
	protected override bool CanRotate { get { return !interpolating.IsEnabled; } }
	#endregion

	public static new MyKingdomCameraBehavioursController Instance
	{
		get { return CameraBehavioursController.Instance as MyKingdomCameraBehavioursController; }
	}

	#region CameraBehavioursController Method Overrides
	protected override void InitializeBehaviours()
	{
		base.InitializeBehaviours();
		InitializeInterpolatingBehaviour();
	}
	private void InitializeInterpolatingBehaviour()
	{
		CamManager.AddBehaviour(interpolating);
		CamManager.DisableBehaviour(interpolating);
	}
	#endregion

	#region Interpolation
	/// <summary>
	/// Setup always runs before enabling, so the behaviour starts with the new source, target,
	/// duration and callback.
	/// </summary>
	public void Interpolate(CameraParams sourceParams, CameraParams targetParams, float duration, Action onFinished, bool shouldGoBackOnFinish)
	{
		interpolating.Setup(sourceParams, targetParams, duration, onFinished, shouldGoBackOnFinish);
		CamManager.EnableBehaviour(interpolating);
	}
	public void DisableInterpolation()
	{
		CamManager.DisableBehaviour(interpolating);
	}
	/// <summary>
	/// Reports whether the behaviour is enabled, not whether it is still moving.
	/// </summary>
	public bool IsInterpolating { get { return interpolating.IsEnabled; } }
	#endregion
}
