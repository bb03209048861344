/*
 * Kingdom step that limits selectable buildings to one subtype and ends when a building of that
 * subtype is selected, then lifts the limit.
 */
using UnityEngine;

public class TutorialStepSelectBuilding : TutorialStepWithDelayAtEnd
{
	[SerializeField]
	private BuildingSubtype elementToSelect;

	#region Aux Properties and events
		
		private PlaceableElement SelectedBuilding{
			get{
				return MyKingdomManagerBase.Instance.SelectedElement;
			}
		}

	#endregion

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
		MyTutorialKingdomManager.Instance.SelectableBuildingsSubtype = elementToSelect;
	}

	void Update(){

		// The subtype is compared as an int. isActive stops a second EndStep during the 0.5-second
		// end delay, while the object is still active.
		if (SelectedBuilding != null && (int)elementToSelect == SelectedBuilding.Subtype && isActive) {
			// Setting Invalid removes the selection limit before the step hands off.
			MyTutorialKingdomManager.Instance.SelectableBuildingsSubtype = BuildingSubtype.Invalid;
			EndStep ();
			isActive = false;
		}
	}

}
