/*
 * Raid step that ends delayTime seconds after the selected dragon has no current target.
 */
using UnityEngine;

public class TutorialStepTargetDestroy : TutorialStep
{
	[SerializeField] float delayTime;

	bool canCheck;	

	#region Aux Properties and events
		
		private DragonAtEnemyKingdom SelectDragon {
			get {
				return EnemyKingdomManager.Instance.SelectedDragon;
			}
		}
	#endregion

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
		canCheck = true;
	}

	void Update(){
		// canCheck is cleared so only one delayed EndStep is scheduled; if the dragon has no
		// target on the first frame, the delay starts right away.
		if (canCheck && SelectDragon.CurrentTarget == null) {
			canCheck = false;
			Invoke( Helpers.NameOf( EndStep ), delayTime );
		}
	}

}
