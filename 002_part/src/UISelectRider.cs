/*
 * First-time rider chooser: each SetUp resets the family to Invalid, so the OK button stays gray
 * and disabled until a rider button is pressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISelectRider : UISelectRiderBase
{
	[SerializeField]
	private UIButtonBase okButton;

	protected override UIButtonBase FinishButton
	{
		get
		{
			return okButton;
		}
	}

	protected override ColorType ButtonColor
	{
		get
		{
			return (family != DragonFamily.Invalid) ? ColorType.Blue : ColorType.Gray;
		}
	}

	public override void SetUp(List<UIRiderButton> riderButtons, UIRiderAnswerLabel answerLabel)
	{
		base.SetUp(riderButtons, answerLabel);
		family = DragonFamily.Invalid;
		UpdateFinishButton();
		answerLabel.Setup(family);
	}
}
