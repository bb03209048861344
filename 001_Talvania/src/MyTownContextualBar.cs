using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bar of buttons shown for the selected element of the player's town. Each button of the bar
/// stands for a type of action; the bar shows the buttons whose types the element offers.
/// </summary>
[RequireComponent(typeof(UIBistateInteractivePanel))]
public abstract class MyTownContextualBar : MonoBehaviour
{
	/// <summary>
	/// A button of the bar and the type of action it stands for.
	/// </summary>
	[System.Serializable]
	public abstract class ButtonInformation
	{
		[SerializeField]
		private UIContextualButton button;

		public abstract int Type { get; }

		public UIContextualButton Button
		{
			get { return button; }
		}
	}

	private UIBistateInteractivePanel panel;
	private bool isVisible;

	public abstract ButtonInformation[] ButtonsInfo { get; }

	public bool IsVisible
	{
		get { return isVisible; }
		set
		{
			isVisible = value;
			if (value)
			{
				panel.BringIn();
			}
			else
			{
				panel.Dismiss();
			}
		}
	}

	protected virtual void Awake()
	{
		panel = GetComponent<UIBistateInteractivePanel>();
	}

	/// <summary>
	/// Shows the buttons that the selected element offers now, or hides the bar when nothing
	/// placed is selected.
	/// </summary>
	public void Refresh()
	{
		PlaceablePlacedElement element = MyTownManager.Instance.SelectedElement as PlaceablePlacedElement;
		if (element == null)
		{
			IsVisible = false;
			return;
		}
		List<ContextualBarButtonData> buttons = element.ContextualButtons;
		foreach (ButtonInformation info in ButtonsInfo)
		{
			ContextualBarButtonData data = buttons.Find(button => button.Type == info.Type);
			info.Button.gameObject.SetActive(data != null);
			if (data != null)
			{
				info.Button.Setup(data);
			}
		}
		IsVisible = true;
	}
}
