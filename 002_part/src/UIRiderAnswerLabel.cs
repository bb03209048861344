using UnityEngine;

/// <summary>
/// What the chosen rider answers in the rider selection: the localized text whose key is keyPrefix
/// with the family's name appended, or noRiderKey when no rider is chosen yet.
/// </summary>
public class UIRiderAnswerLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	[SerializeField]
	private string keyPrefix;

	[SerializeField]
	private string noRiderKey;

	public void Setup(DragonFamily family)
	{
		if (family == DragonFamily.Invalid)
		{
			label.LocalizationKey = noRiderKey;
		}
		else
		{
			label.LocalizationKey = keyPrefix + family;
		}
	}
}
