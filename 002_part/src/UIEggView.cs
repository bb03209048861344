using UnityEngine;

/// <summary>
/// An egg shown in a window: the egg of a dragon type, at a scale, turning when animated.
/// </summary>
public class UIEggView : MonoBehaviour
{
	[SerializeField] private GameObject eggModel;
	[SerializeField] private Animation eggAnimation;

	public void Setup(DragonType eggType, bool isEggVisible, bool isAnimated, Vector3 scale)
	{
		eggModel.SetActive(isEggVisible);
		transform.localScale = scale;

		if (isAnimated)
		{
			eggAnimation.Play();
		}
		else
		{
			eggAnimation.Stop();
		}
	}
}
