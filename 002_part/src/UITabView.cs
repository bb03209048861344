/*
 * Binds a UITab to its button and label and shows its state through backgrounds. Selection swaps
 * the selected and unselected backgrounds. Enabling tints the current background white or gray and
 * toggles the button, but only while the tab is active. Activity shows or hides the current
 * background and the label.
 */
using UnityEngine;

public class UITabView : MonoBehaviour
{		
	const int UNSELECTED_INDEX = 0;
	const int SELECTED_INDEX = 1;
	const int DISABLED_INDEX = 2;
	[SerializeField] UILabel label;
	[SerializeField] UIButtonBase button;
	[SerializeField] UIFlexibleContainer[] selectedStateBackgrounds;
	
	#region Properties
		
	public IUITab Tab { get; private set;}
	
	/// <summary>
	/// First visible background, falling back to the unselected one.
	/// </summary>
	UIFlexibleContainer CurrentBackground
	{
		get
		{
			foreach (var background in selectedStateBackgrounds)
			{
				if (background.IsVisible)
				{
					return background;
				}
			}
			return selectedStateBackgrounds[UNSELECTED_INDEX];
		}
	}
	
	#endregion
	
	#region Unity Engine 
	
	void Awake()
	{
		Tab = new UITab(button, label);
		Tab.ActiveStateChanged += OnActiveStateChanged;
		Tab.Selected += OnSelected;		
		Tab.Enabled += OnEnabled; 
	}
	
	#endregion
	
	#region Methods
	
	void OnSelected(bool selected)
	{
		selectedStateBackgrounds[SELECTED_INDEX].IsVisible = selected;
		selectedStateBackgrounds[UNSELECTED_INDEX].IsVisible = !selected;
		OnEnabled(true);
	}
	
	void OnEnabled(bool enabled)
	{
		if (Tab.IsActive)
		{			
			var color = enabled ? ColorType.white : ColorType.gray;
			CurrentBackground.SetColor(color);
			button.controlIsEnabled = enabled;
		}		
	}
	
	void OnActiveStateChanged(bool isActive)
	{
		CurrentBackground.IsVisible = isActive;		
		label.Hide(!isActive);
	}
	
	#endregion
}
