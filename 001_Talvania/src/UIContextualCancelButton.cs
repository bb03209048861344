/*
 * Handles the contextual bar's cancel button for a selected element's time gate. Pressing it reads
 * the current selection, picks the obstacle or the building confirmation popup, and fills it with
 * localized action text and a display name. The popup's accept button is wired to OnCancel, which
 * reads the selection again, cancels the time gate and refreshes the contextual bar.
 */
using UnityEngine;

/// <summary>
/// Cancel button.
/// </summary>
[AddComponentMenu("UI/Contextual Cancel Button")]
public class UIContextualCancelButton : UIContextualButton
{
	public UIContextualCancelButton()
	{
	}

	/// <summary>
	/// The passed data is ignored; only the color is applied.
	/// </summary>
	public override void Setup(ContextualBarButtonData data)
	{
		SetColor(colorType);
	}

	public override void OnPressed()
	{
		// A selection that is not a placeable element gives null here, and null is not an
		// obstacle, so it takes the building branch.
		PlaceablePlacedElement placeablePlacedElement = MyTownManager.Instance.SelectedElement as PlaceablePlacedElement;
		int elementSubType = GetElementSubType(placeablePlacedElement);
		if (placeablePlacedElement is PlaceableObstacleBase)
		{
			ShowCancelObstacleTimegateConfirm(placeablePlacedElement, elementSubType);
		}
		else
		{
			ShowCancelBuildingTimegateConfirm(placeablePlacedElement, elementSubType);
		}
	}

	private void ShowCancelBuildingTimegateConfirm(PlaceablePlacedElement placedElement, int subType)
	{
		// A negative subtype shows no popup, so nothing can be cancelled.
		if (subType >= 0)
		{
			// The message object is shared, so each press replaces its previous accept callback.
			Locator.Messages.CancelBuildingTimeGate.acceptButton.pressCallback = OnCancel;
			string[] args = new string[2]
			{
				UITools.GetLocalizedCopy(placedElement.ActionTextKey),
				GetElementName(subType, placedElement)
			};
			string[] tokens = new string[1] { UITools.GetLocalizedCopy(placedElement.ActionTitleKey) };
			Locator.PopUp.Show(Locator.Messages.CancelBuildingTimeGate, tokens, args);
		}
	}

	private void ShowCancelObstacleTimegateConfirm(PlaceablePlacedElement placedElement, int subType)
	{
		if (subType >= 0)
		{
			Locator.Messages.CancelObstacleTimeGate.acceptButton.pressCallback = OnCancel;
			string[] args = new string[2]
			{
				UITools.GetLocalizedCopy(placedElement.ActionTextKey),
				GetElementName(subType, placedElement)
			};
			// Unlike the building popup, the obstacle popup gets no title tokens.
			Locator.PopUp.Show(Locator.Messages.CancelObstacleTimeGate, new string[0], args);
		}
	}

	private string GetElementName(int subType, PlaceablePlacedElement placedElement)
	{
		if (placedElement is PlaceableObstacleBase)
		{
			return GetObstacleName(placedElement as PlaceableObstacleBase);
		}
		return Locator.ReadableNameProvider.GetBuildingNameForUI(subType);
	}

	private string GetObstacleName(PlaceableObstacleBase placeableObstacleBase)
	{
		if (placeableObstacleBase is PlaceableTrapObstacle)
		{
			// Traps are named by their victim's subtype, not their own.
			return Locator.ReadableNameProvider.GetObstacleNameForUI((placeableObstacleBase as PlaceableTrapObstacle).VictimSubtype);
		}
		return Locator.ReadableNameProvider.GetObstacleNameForUI(placeableObstacleBase.Subtype);
	}

	private void OnCancel()
	{
		// OnCancel uses the selection at accept time, not the element shown when the popup opened.
		PlaceablePlacedElement placeablePlacedElement = MyTownManager.Instance.SelectedElement as PlaceablePlacedElement;
		if (placeablePlacedElement)
		{
			placeablePlacedElement.CancelTimeGate();
			Locator.UIForMyTown.Hud.ContextualBar.Refresh();
		}
	}
}
