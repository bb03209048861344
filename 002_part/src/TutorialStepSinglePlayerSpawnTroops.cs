/*
 * Single-player step that listens to troop spawns. It ends after a spawn leaves no attacker
 * consumable units available, unless a dragon is already in use, in which case it only stops
 * listening.
 */
using UnityEngine;
using System;

public class TutorialStepSinglePlayerSpawnTroops : TutorialStepSinglePlayerBase {

	public override void StartStep (Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
		EnemyKingdom.PlaceUnitHelper.SpawnUnitDelegate += OnSpawnTroop;
	}

	void OnSpawnTroop( ITroopAtEnemyKingdomLoadingData troopData, Vector3 screenPoint ){

		// Once a dragon is used, this handler is removed and the step can still end through the
		// base's battle-finish event.
		if ( EnemyKingdom.GetDragonsUsed ().Count > 0 ) {
			EnemyKingdom.PlaceUnitHelper.SpawnUnitDelegate -= OnSpawnTroop;
		} else if (!EnemyKingdom.SpawnableUnitsManager.AreThereMoreAttackerConsumableUnitsAvailable) {
			EndStep();
		}
	}

	protected override void EndStep ()
	{
		EnemyKingdom.PlaceUnitHelper.SpawnUnitDelegate -= OnSpawnTroop;
		// Pikemen are tracked only for this one step name.
		if (stepName == "SinglePlayerSpawnTroops")
			tracker.DropPikemen ();
		base.EndStep ();
	}
}
