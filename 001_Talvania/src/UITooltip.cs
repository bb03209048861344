using UnityEngine;

/// <summary>
/// A short text shown by a window, from its localized copy with the values filled in, in a color.
/// </summary>
public class UITooltip : MonoBehaviour
{
	[SerializeField]
	private UILabel label;
	[SerializeField]
	private string textKey;

	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	protected void SetColor(ColorType colorType)
	{
		label.SetColor(colorType);
	}

	/// <summary>
	/// The texts take the places "{0}", "{1}"... of the localized copy.
	/// </summary>
	protected void SetUpText(string[] texts)
	{
		label.Text = UITools.GetFormattedText(UITools.GetLocalizedCopy(textKey), texts);
	}
}
