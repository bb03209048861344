using System;
using UnityEngine;

/// <summary>
/// The rider's animations on one dragon model, one for each thing the dragon does.
/// </summary>
[Serializable]
public class RiderAnimationPackage
{
	[SerializeField] private string dragonIdleAnimName;
	[SerializeField] private string dragonMovingAnimName;
	[SerializeField] private string firebreathAnimName;
	[SerializeField] private string spellActivationAnimName;

	public string GetAnimName(RiderAnim riderAnim)
	{
		switch (riderAnim)
		{
		case RiderAnim.DragonIdle:
			return dragonIdleAnimName;
		case RiderAnim.DragonMoving:
			return dragonMovingAnimName;
		case RiderAnim.Firebreath:
			return firebreathAnimName;
		case RiderAnim.SpellActivation:
			return spellActivationAnimName;
		default:
			Debug.LogWarning("Unrecognized rider anim: " + riderAnim);
			return dragonIdleAnimName;
		}
	}
}
