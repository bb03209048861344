using UnityEngine;

/// <summary>
/// Shows an amount of one resource: the resource's icon and the amount.
/// </summary>
public class UIResourceIndicator : MonoBehaviour
{
	private const string DEFAULT_VALUE_FORMAT = "{0}";

	[SerializeField]
	private UIIcon icon;

	[SerializeField]
	private UILabel amountLabel;

	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	/// <summary>
	/// A disabled indicator shows its amount in gray.
	/// </summary>
	public bool IsEnabled
	{
		get { return amountLabel.colorType != ColorType.Gray; }
		set { amountLabel.SetColor(value ? ColorType.White : ColorType.Gray); }
	}

	public void SetUp(ResourceAmount resourceAmount)
	{
		SetUp(resourceAmount, DEFAULT_VALUE_FORMAT);
	}

	/// <summary>
	/// The amount goes in its readable form into the format's "{0}": "+{0}" with 1500 gives "+1,500".
	/// </summary>
	public void SetUp(ResourceAmount resourceAmount, string valueFormat)
	{
		icon.Setup(resourceAmount.resourceType);
		amountLabel.Text = string.Format(valueFormat, UITools.GetReadableNumber(resourceAmount.amount));
	}
}
