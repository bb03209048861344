/*
 * Raid step that ends once a dragon is created on the map. It turns off automatic targeting for
 * the selected dragon and tracks the deploy.
 */
using UnityEngine;

public class TutorialStepTapToMap : TutorialStep
{
	private EnemyKingdomManager EnemyKingdom {
		get {
			return EnemyKingdomManager.Instance;
		}
	}

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);

		uiTutorialStept.SetStep(stepName, sequence);
		EnemyKingdom.DragonCreated += OnDragonCreate;
	}

	void OnDragonCreate( IDragonAtEnemyKingdomForUI dragon ){
		// Uses SelectedDragon rather than the event argument, so a selected dragon must exist when
		// the event fires.
		EnemyKingdomManager.Instance.SelectedDragon.CanSetAutomaticTarget = false;
		// Unsubscribes so that a later dragon does not end the step again.
		EnemyKingdom.DragonCreated -= OnDragonCreate;
		EndStep ();

	}

	protected override void EndStep ()
	{
		base.EndStep ();
		tracker.DeployDragon ();
	}

}
