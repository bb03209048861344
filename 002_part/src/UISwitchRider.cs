/*
 * Rider changer that starts on the current rider and charges ResourceForSwitchRider. The switch
 * button keeps its own color only while the chosen family differs from the current one; otherwise
 * it is gray and disabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISwitchRider : UISelectRiderBase
{
	[SerializeField]
	private DragonUIButtonResources switchButton;

	private ColorType colorType;

	public Action OpenShopDelegate { private get; set; }

	public Action CloseShopDelegate { private get; set; }

	private ResourceAmount resource
	{
		get
		{
			return DragonGlobalParams.Instance.ResourceForSwitchRider;
		}
	}

	protected override UIButtonBase FinishButton
	{
		get
		{
			return switchButton;
		}
	}

	protected override ColorType ButtonColor
	{
		get
		{
			return (DragonGlobalParams.Instance.RiderFamily != family) ? colorType : ColorType.Gray;
		}
	}

	public override void SetUp(List<UIRiderButton> riderButtons, UIRiderAnswerLabel answerLabel)
	{
		base.SetUp(riderButtons, answerLabel);
		family = DragonGlobalParams.Instance.RiderFamily;
		switchButton.Setup(resource);
		// This is read after switchButton.Setup, so the cached color is the one the button has for
		// this resource.
		colorType = switchButton.colorType;
		SetInitialRiderFamily();
		UpdateFinishButton();
		answerLabel.Setup(family);
	}

	private void SetInitialRiderFamily()
	{
		foreach (UIRiderButton riderButton in riderButtons)
		{
			if (riderButton.family == family)
			{
				riderButton.IsSelected = true;
			}
			else
			{
				riderButton.IsSelected = false;
			}
		}
	}

	protected override void OnPopupOkButtonPressed()
	{
		// Assigning the family, the delegate and ChangeRider run only when the amber check passes;
		// the shop delegates hide the pop-up during a shop visit and show it again afterwards.
		if (PreEditionOperationValidator.ValidateAmberPurchase(resource.amount, OpenShopDelegate, CloseShopDelegate))
		{
			base.OnPopupOkButtonPressed();
			MyKingdomManagerBase.Instance.ChangeRider(resource);
		}
	}
}
