/*
 * Step that shows its UI and ends after the tutorial button has been pressed tapsToNextStep times.
 */
using UnityEngine;
public class TutorialStepMultipleTapInFakeButton : TutorialStep
{
	[SerializeField]
	private int tapsToNextStep;
	
	private int currentTap;

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep (stepName, sequence);
		uiTutorialStept.SetButtonCallBack (OnButtonPress);
	}

	void OnButtonPress(){
		currentTap++;
		// Uses >=, so with a value of 3 the step ends on the third press, and with 0 or 1 on the
		// first.
		if (currentTap >= tapsToNextStep) {
			TapFeeCompleted ();
		}
	}

	void TapFeeCompleted(){
		EndStep ();
	}

	protected override void EndStep ()
	{
		base.EndStep ();
	}
}
