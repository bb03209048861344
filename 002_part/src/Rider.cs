using UnityEngine;

/// <summary>
/// The player's rider. Once riding, it sits on the dragon and plays the animation that matches
/// what the dragon does, at the same time as the dragon's.
/// </summary>
public class Rider : MonoBehaviour
{
	private IDragonForRider dragon;
	private Animation riderAnimation;

	public bool IsRiding
	{
		get { return dragon != null; }
	}

	private void Awake()
	{
		riderAnimation = GetComponentInChildren<Animation>();
	}

	/// <summary>
	/// Leaves the dragon it rode, if any, for this one.
	/// </summary>
	public void StartRiding(IDragonForRider dragon)
	{
		this.dragon = dragon;
		transform.parent = dragon.ParentTransformForRider;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
	}

	private void Update()
	{
		if (IsRiding && riderAnimation != null)
		{
			string animName = dragon.AnimationPackageForRider.GetAnimName(dragon.CurrentRiderAnim);
			riderAnimation.Play(animName);
			riderAnimation[animName].time = dragon.CurrentAnimTimeForRider;
		}
	}
}
