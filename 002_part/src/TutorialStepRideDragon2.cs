/*
 * Raid step that ends as soon as the enemy kingdom is in dragon manual mode, tracking the ride
 * before handing off.
 */
using UnityEngine;

public class TutorialStepRideDragon2 : TutorialStep
{
	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
	}


	void Update(){

		// Checked every frame. With no end delay, EndStep deactivates the object at once, which
		// stops further checks.
		if (EnemyKingdomManager.Instance.IsInDragonManualMode) {
			EndStep ();
		}
	}

	protected override void EndStep ()
	{
		tracker.RideDragon ();
		base.EndStep ();
	}
}
