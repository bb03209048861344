using UnityEngine;

/// <summary>
/// The animated signal (an arrow, a hand) that a tutorial highlight shows next to what it points
/// at; its animation plays while its object is active.
/// </summary>
public class UITutorialSpriteAnimation : MonoBehaviour
{
	public void Show(Vector3 position, Vector3 scale)
	{
		transform.position = position;
		transform.localScale = scale;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
