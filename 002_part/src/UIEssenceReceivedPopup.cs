using UnityEngine;

/// <summary>
/// Tells the player how much essence a sacrificed dragon gave.
/// </summary>
public class UIEssenceReceivedPopup : UIPopUpBase
{
	[SerializeField]
	private UILabel amountLabel;

	public void Setup(int essenceGranted)
	{
		amountLabel.Text = UITools.GetReadableNumber(essenceGranted);
	}
}
