/*
 * Kingdom step that shows its UI and, after half a second, grants the post-tutorial lumber and
 * iron amounts and opens the select-rider message. Confirming that message ends the step, which
 * tracks the chosen rider family.
 */
using UnityEngine;
using System;

public class TutorialStepSelectRider : TutorialStep
{
	private float showDialogDelayInSeconds = 0.5f;

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);

		uiTutorialStept.SetStep (stepName, sequence);
		// UI Reset runs right after this is scheduled, so it happens before the dialog appears.
		Invoke (Helpers.NameOf (ShowSelectRiderDialog), showDialogDelayInSeconds);
		uiTutorialStept.Reset ();
	}

	void ShowSelectRiderDialog(){
		// Lumber is set under resource id 0 and iron under id 1, using the amounts from
		// TutorialInformation.
		MyTutorialKingdomManager.Instance.SetResource (new ResourceAmount (0, TutorialInformation.Instance.LumberToAddAfterTutorial));
		MyTutorialKingdomManager.Instance.SetResource (new ResourceAmount (1, TutorialInformation.Instance.IronToAddAfterTutorial));

		uiTutorialStept.ShowSelectRiderMessage (EndStep);
	}
	
	protected override void EndStep ()
	{
		// Read at end time, so it reflects the rider picked in the dialog.
		var riderChoosed =DragonGlobalParams.Instance.RiderFamily.ToString();
		tracker.SelectRider (riderChoosed);
		base.EndStep ();
	}
}
