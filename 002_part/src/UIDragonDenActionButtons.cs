using System;
using UnityEngine;

/// <summary>
/// The select and sacrifice buttons of a dragon den card. A disabled button shows gray and can't
/// be pressed.
/// </summary>
public class UIDragonDenActionButtons : MonoBehaviour
{
	public event Action SelectButtonPressed;

	[SerializeField]
	private UIButtonBase selectButton;

	[SerializeField]
	private UIButtonBase sacrificeButton;

	[SerializeField]
	private ColorType enabledColor = ColorType.Blue;

	private void Awake()
	{
		selectButton.Pressed += OnSelectButtonPressed;
	}

	private void OnDestroy()
	{
		selectButton.Pressed -= OnSelectButtonPressed;
	}

	private void OnSelectButtonPressed(IPressable button)
	{
		if (SelectButtonPressed != null)
		{
			SelectButtonPressed();
		}
	}

	public void ChangeSelectButtonAvailability(bool isEnabled)
	{
		ChangeAvailability(selectButton, isEnabled);
	}

	public void ChangeSacrificeButtonAvailability(bool isEnabled)
	{
		ChangeAvailability(sacrificeButton, isEnabled);
	}

	private void ChangeAvailability(UIButtonBase button, bool isEnabled)
	{
		button.IsEnabled = isEnabled;
		button.SetColor(isEnabled ? enabledColor : ColorType.Gray);
	}
}
