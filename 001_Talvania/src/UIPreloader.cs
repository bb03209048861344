using UnityEngine;

/// <summary>
/// A loading indicator. While it is visible it covers what lies under it, so nothing there can be
/// pressed.
/// </summary>
public class UIPreloader : MonoBehaviour, IHideable
{
	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}
}
