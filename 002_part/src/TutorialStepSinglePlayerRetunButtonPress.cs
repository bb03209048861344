/*
 * Single-player step that makes the tutorial UI visible again, shows this step and ends when the
 * button is pressed.
 */
using UnityEngine;

public class TutorialStepSinglePlayerRetunButtonPress : TutorialStep
{
	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		
		uiTutorialStept.IsVisible = true;
		uiTutorialStept.SetStep(stepName, sequence);
		uiTutorialStept.SetButtonCallBack( OnPressButton );
		uiTutorialStept.Reset();
	}
	
	void OnPressButton(){
		EndStep();
	}
}
