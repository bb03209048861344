using UnityEngine;

/// <summary>
/// The stars a raid won: the first ones of its star objects are lit, the others are not.
/// </summary>
public class UIResultStars : MonoBehaviour
{
	[SerializeField]
	private GameObject[] stars = new GameObject[0];

	protected int awardedStars;

	public void Setup(int awardedStars)
	{
		this.awardedStars = awardedStars;
		for (int index = 0; index < stars.Length; index++)
		{
			stars[index].SetActive(index < awardedStars);
		}
	}
}
