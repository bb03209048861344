using UnityEngine;

/// <summary>
/// The stars of a dragon's type: one for Common up to four for Epic.
/// </summary>
public class UIDragonTypeStars : MonoBehaviour
{
	[SerializeField]
	private SimpleSprite[] stars = new SimpleSprite[0];

	public void Setup(DragonType type)
	{
		int starCount = (int)type;
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].Hide(i >= starCount);
		}
	}
}
