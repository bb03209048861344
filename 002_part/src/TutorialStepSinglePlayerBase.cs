/*
 * Base for single-player raid steps. StartStep subscribes EndStep to the battle-finished event and
 * OnDragonCreate to dragon creation. The first dragon created hides the tutorial UI unless
 * hideTutorialAtCreateDragon is false. EndStep removes both handlers before handing off.
 */
using UnityEngine;
using System;

public abstract class TutorialStepSinglePlayerBase : TutorialStep 
{
	protected bool hideTutorialAtCreateDragon = true;

	#region Aux Properties and events
		
		protected EnemyKingdomManager EnemyKingdom {
			get {
				return EnemyKingdomManager.Instance;
			}
		}
	#endregion
	
	public override void StartStep (Action EndCallback)
	{
		base.StartStep (EndCallback);
		
		uiTutorialStept.SetStep(stepName, sequence);
		EnemyKingdom.FinishBattleForTutorial += EndStep;
		EnemyKingdom.DragonCreated += OnDragonCreate;
	}

	protected override void EndStep ()
	{
		// Removing a handler that is already gone has no effect, so ending after a dragon was
		// created is fine.
		EnemyKingdom.DragonCreated -= OnDragonCreate;
		EnemyKingdom.FinishBattleForTutorial -= EndStep;
		base.EndStep ();
	}
	
	protected virtual void OnDragonCreate( IDragonAtEnemyKingdomForUI dragon ){
		
		// Unsubscribes at once, so only the first created dragon is handled.
		EnemyKingdom.DragonCreated -= OnDragonCreate;
		uiTutorialStept.IsVisible = !hideTutorialAtCreateDragon;
	}
}
