/*
 * Touch-to-continue step that first clears any selected kingdom element, then behaves like
 * TutorialStepWaitToTouch.
 */
using UnityEngine;

public class TutorialStepDeselectedElement : TutorialStepWaitToTouch
{
	public override void StartStep (System.Action EndCallback)
	{
		CheckSelectedElement ();
		base.StartStep (EndCallback);
	}

	void CheckSelectedElement(){
		if (MyKingdomManagerBase.Instance.SelectedElement != null) {
			// The selected element must be a PlaceablePlacedBuilding; any other type makes this
			// cast throw.
			MyKingdomManagerBase.Instance.ClearSelected((PlaceablePlacedBuilding)MyKingdomManagerBase.Instance.SelectedElement);
		}
	}

}
