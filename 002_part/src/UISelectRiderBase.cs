/*
 * Shared logic for rider choosers, kept as a plain serialized class inside a pop-up. SetUp hooks
 * up the rider buttons and the finish button. Pressing a rider marks only that one as selected,
 * stores its family, and refreshes the finish button and the answer label. Finish opens a
 * confirmation pop-up; accepting it writes the family to DragonGlobalParams and then calls
 * RiderSelectedDelegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UISelectRiderBase
{
	public Action RiderSelectedDelegate;

	[SerializeField]
	private string keyPopUp;

	[SerializeField]
	private GameObject container;

	protected DragonFamily family;

	protected UIRiderAnswerLabel answerLabel;

	protected List<UIRiderButton> riderButtons;

	private PopUpData popData;

	protected abstract UIButtonBase FinishButton { get; }

	protected abstract ColorType ButtonColor { get; }

	public virtual bool IsVisible
	{
		get
		{
			return container.gameObject.activeSelf;
		}
		set
		{
			container.gameObject.SetActive(value);
		}
	}

	public virtual void SetUp(List<UIRiderButton> riderButtons, UIRiderAnswerLabel answerLabel)
	{
		this.riderButtons = riderButtons;
		this.answerLabel = answerLabel;
		FinishButton.Pressed += OnFinishButtonPressed;
		foreach (UIRiderButton riderButton in riderButtons)
		{
			riderButton.button.Pressed += OnRiderButtonPressed;
		}
	}

	private void OnRiderButtonPressed(IPressable obj)
	{
		foreach (UIRiderButton riderButton in riderButtons)
		{
			if (riderButton.button == obj)
			{
				family = riderButton.family;
				riderButton.IsSelected = true;
			}
			else
			{
				riderButton.IsSelected = false;
			}
		}
		UpdateFinishButton();
		answerLabel.Setup(family);
	}

	protected void UpdateFinishButton()
	{
		// Gray, as chosen by the subclass, is the only color that disables the button.
		FinishButton.IsEnabled = ((ButtonColor == ColorType.Gray) ? false : true);
		FinishButton.SetColor(ButtonColor);
	}

	private void OnFinishButtonPressed(IPressable button)
	{
		if (family != DragonFamily.Invalid)
		{
			ShowConfirmation();
		}
	}

	private void ShowConfirmation()
	{
		popData = Locator.Messages.RiderSelectionConfirmation;
		// Appending the enum adds its name, so the title key is keyPopUp followed by the family
		// name.
		popData.title.localizationKey = keyPopUp + family;
		popData.acceptButton.pressCallback = OnPopupOkButtonPressed;
		Locator.PopUp.Show(popData);
	}

	private void AssignRiderFamily()
	{
		DragonGlobalParams.Instance.RiderFamily = family;
	}

	protected virtual void OnPopupOkButtonPressed()
	{
		AssignRiderFamily();
		if (RiderSelectedDelegate != null)
		{
			RiderSelectedDelegate();
		}
	}
}
