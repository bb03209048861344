using UnityEngine;

/// <summary>
/// A dragon that carries the rider: where the rider sits and which of its animations to play, in
/// step with the dragon's.
/// </summary>
public interface IDragonForRider
{
	RiderAnim CurrentRiderAnim { get; }

	Transform ParentTransformForRider { get; }

	RiderAnimationPackage AnimationPackageForRider { get; }

	float CurrentAnimTimeForRider { get; }
}
