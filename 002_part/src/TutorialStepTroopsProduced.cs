/*
 * Kingdom step that ends once the kingdom's troop amount of one subtype (six pikemen by default)
 * reaches troopsToNextStep, tracking the summon.
 */
using UnityEngine;

public class TutorialStepTroopsProduced : TutorialStep
{
	[SerializeField]
	private int troopsToNextStep = 6;

	[SerializeField]
	private TroopSubtype troopSubtype = TroopSubtype.Pikeman;

	int currentTroopsCount;
	int lastTroopsCount;
	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update(){
		CheckCurrentTroops ();
		// An amount of 6 against the default of 6 ends the step. With no end delay, the object is
		// deactivated at once, which stops Update.
		if (currentTroopsCount >= troopsToNextStep) {
			EndStep ();
		}
	}

	void CheckCurrentTroops(){
		var troops =  MyKingdomManagerBase.Instance.TroopInstanceDescriptions.Troops;
		foreach( var troopsAmount in troops){
			// If several entries share the subtype, the last one wins; if none match, the count
			// keeps its previous value.
			if( troopsAmount.subtype == (int)troopSubtype && currentTroopsCount != troopsAmount.amount){
				currentTroopsCount = troopsAmount.amount;
			}
		}
	}

	protected override void EndStep ()
	{
		base.EndStep ();
		tracker.SummonTroops ();
	}
}
