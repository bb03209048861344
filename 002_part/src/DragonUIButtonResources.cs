/*
 * Resource-cost button that sets up its indicator and colour. When setColorAccordingToResourceType
 * is on and a cost exists, it tints itself by the cost's resource type. The indicator's enabled
 * look follows the button's enabled state.
 */
using UnityEngine;

public class DragonUIButtonResources : UIButtonResources
{
	#region MonoBehaviour

	[SerializeField] private bool setColorAccordingToResourceType;
	#endregion

	protected DragonUIForMyKingdomBase UI
	{
		get { return Locator.UIForMyTown as DragonUIForMyKingdomBase; }
	}
	
	protected override void SetUpControls()
	{
		if (resourceAmount != null && indicator)
		{
			indicator.SetUp(resourceAmount);
		}

		SetColor(colorType);
	}

	public override void Setup(PopUpButtonData data)
	{
		base.Setup(data);
		if (setColorAccordingToResourceType && data.cost != null)
		{
			UpdateColorAccordingToResource(data.cost.resourceType);
		}
	}

	public void UpdateColorAccordingToResource(int resourceType)
	{
		// Resource type 3 gives green; any other type gives blue.
		ColorType color = resourceType == 3 ? ColorType.Green : ColorType.Blue;
		SetColor(color);
	}

	protected override void DisplayEnabledState(bool isEnabled)
	{
		base.DisplayEnabledState(isEnabled);
		// Unlike SetUpControls, this uses indicator without checking that it is assigned.
		indicator.IsEnabled = isEnabled;
	}
}
