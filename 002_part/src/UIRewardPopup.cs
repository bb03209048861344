/*
 * Hidden pop-up that appears each time the circle manager raises RewardServiceSucceed, with the
 * amount from GetReadableNumber replacing {0} in the localized description.
 */
using UnityEngine;

public class UIRewardPopup : UIPopUpBase
{
	public const string ASSET_NAME = "UIRewardPopup";

	private const string REWARD_POPUP_DESC = "REWARD_POPUP_DESC";

	[SerializeField]
	private UILabel descriptionLabel;

	private RalratiaCircleManager Manager
	{
		get
		{
			return RalratiaManager.Instance as RalratiaCircleManager;
		}
	}

	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		IsVisible = false;
		Manager.RewardServiceSucceed += Show;
	}

	protected override void OnDestroy()
	{
		// Unsubscribing is skipped when no circle manager is found.
		if (Manager != null)
		{
			Manager.RewardServiceSucceed -= Show;
		}
	}

	public void Show(int amount)
	{
		IsVisible = true;
		string localizedCopy = UITools.GetLocalizedCopy("REWARD_POPUP_DESC");
		localizedCopy = localizedCopy.Replace("{0}", UITools.GetReadableNumber(amount));
		descriptionLabel.Text = localizedCopy;
	}

	public void Hide()
	{
		IsVisible = false;
	}
}
