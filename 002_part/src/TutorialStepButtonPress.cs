/*
 * Step that shows its UI and ends when the tutorial button callback fires. It sends tracking
 * events for specific step names: a raid-town event when the SinglePlayer troop-selection step
 * starts, and evolve or sacrifice events when two DragonDen steps end.
 */
using UnityEngine;

public class TutorialStepButtonPress : TutorialStep
{
	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
		uiTutorialStept.SetButtonCallBack( EndStep );
		if (sequence == TutorialSequences.SinglePlayer && stepName == "SinglePlayerSelectTroop") {
			tracker.RaidTown ();
		}
	}

	protected override void EndStep ()
	{
		base.EndStep ();
		// Tracking runs after base.EndStep, so with no end delay the next step has already started
		// when the event is sent.
		TrackEvent ();
	}

	void TrackEvent(){
		if (sequence == TutorialSequences.DragonDen && stepName == "DragonDenEvolve5") {
			tracker.EnvolveDragon ();
		}
		else if (sequence == TutorialSequences.DragonDen && stepName == "DragonDenSacrifice6") {
			tracker.Sacrifice ();
		}
	}
}
