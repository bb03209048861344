using UnityEngine;

/// <summary>
/// The button of one rider family in the rider selection; a selected rider shows its selection
/// mark.
/// </summary>
public class UIRiderButton : MonoBehaviour
{
	public UIButtonBase button;

	public DragonFamily family;

	[SerializeField]
	private GameObject selectionMark;

	public bool IsSelected
	{
		get { return selectionMark.activeSelf; }
		set { selectionMark.SetActive(value); }
	}
}
