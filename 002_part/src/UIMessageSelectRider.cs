/*
 * Pop-up hosting two rider choosers that share one set of rider buttons and one answer label:
 * ShowForSelect picks a first rider, ShowForSwitch changes it, and the other chooser is hidden.
 * RiderSelected is copied in at show time, so it must be assigned before either call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMessageSelectRider : UIPopUpBase
{
	public const string ASSET_NAME = "UIMessageSelectRider";

	public Action RiderSelected;

	[SerializeField]
	private UISelectRider selectRider;

	[SerializeField]
	private UISwitchRider switchRider;

	[SerializeField]
	private List<UIRiderButton> riderButtons;

	[SerializeField]
	private UIRiderAnswerLabel answerLabel;

	[SerializeField]
	private UILabel questionLabel;

	protected override void Awake()
	{
		base.Awake();
		IsVisible = false;
	}

	public void ShowForSelect()
	{
		selectRider.RiderSelectedDelegate = RiderSelected;
		selectRider.SetUp(riderButtons, answerLabel);
		selectRider.IsVisible = true;
		switchRider.IsVisible = false;
		IsVisible = true;
	}

	public void ShowForSwitch()
	{
		switchRider.OpenShopDelegate = OnOpenShop;
		switchRider.CloseShopDelegate = OnCloseShop;
		switchRider.RiderSelectedDelegate = RiderSelected;
		switchRider.SetUp(riderButtons, answerLabel);
		selectRider.IsVisible = false;
		switchRider.IsVisible = true;
		IsVisible = true;
	}

	/// <summary>
	/// While the switch flow's shop is open the pop-up hides; it reappears when the shop closes.
	/// </summary>
	private void OnOpenShop()
	{
		IsVisible = false;
	}

	private void OnCloseShop()
	{
		IsVisible = true;
	}
}
