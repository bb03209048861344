/*
 * Builds camera parameters from two scene transforms, using each one's position and Euler rotation
 * with a fixed field of view of 45. It then asks MyKingdomCameraBehavioursController to
 * interpolate between them over the serialized duration and passes through the finish callback and
 * flag.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraInterpolationPositionsHelper : MonoBehaviour
{
	#region Private
	[SerializeField]
	private Transform startPoint;
	[SerializeField]
	private Transform endPoint;
	[SerializeField]
	private float duration = 5.0f;

	private CameraParams StartPointCamParams { get { return new CameraParams(startPoint.position, startPoint.rotation.eulerAngles, 45.0f); } }
	private CameraParams EndPointCamParams { get { return new CameraParams(endPoint.position, endPoint.rotation.eulerAngles, 45.0f); } }
	#endregion

	public void Interpolate(Action onFinish, bool shouldDisableOnFinish)
	{
		MyKingdomCameraBehavioursController.Instance.Interpolate(StartPointCamParams, EndPointCamParams, duration, onFinish, shouldDisableOnFinish);
	}
}
