/*
 * Settings step for the single-player tutorial raid that fills gaps in the loader data. If no
 * troops were loaded, the serialized tutorial troops are used. If exactly one dragon was loaded, a
 * second tutorial dragon is added.
 */
using UnityEngine;

public class TutorialStepSinglePlayerSettings : EnemyKingdomSettingTutorialStep {

	[SerializeField]
	DragonAtEnemyKingdomLoadingData tutorialDragonData2;

	[SerializeField]
	TroopInstanceDescriptions tutorialTroopsData;
	
	#region MonoBehaviour
		protected override void Awake(){

			// The base Awake runs first, and only then are the troops checked.
			base.Awake ();

			InitializeTroops ();
		
		}
	#endregion


	void InitializeTroops(){
		if ( Loader.DataForRaid.troops.Troops.Count == 0) {
			Loader.DataForRaid.troops = tutorialTroopsData;
		}
	}

	protected override void InitializeDragons ()
	{	
		base.InitializeDragons ();
		// With zero, two or more dragons, nothing is added.
		if ( Loader.DragonDataForRaid.dragons.Count == 1) {
			Loader.DragonDataForRaid.dragons.Add(tutorialDragonData2);
		}
	}
}
