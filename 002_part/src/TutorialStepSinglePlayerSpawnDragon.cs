/*
 * Single-player step that ends when the created dragon has the configured subtype. The tutorial UI
 * stays visible for that dragon and is hidden for any other.
 */
using UnityEngine;

public class TutorialStepSinglePlayerSpawnDragon : TutorialStepSinglePlayerBase
{
	[SerializeField]
	DragonSubtype subtype;

	protected override void OnDragonCreate (IDragonAtEnemyKingdomForUI dragon)
	{
		hideTutorialAtCreateDragon = !(dragon.DragonSubtype == subtype);
		// The base unsubscribes on the first dragon, so only the first created dragon is checked
		// here.
		base.OnDragonCreate (dragon);
		if (dragon.DragonSubtype == subtype) {
			EndStep ();
		}
	}
}
