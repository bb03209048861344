/*
 * Tutorial variant of the enemy-kingdom HUD that uses its own resource indicator prefab and calls
 * Hide(true) on the back button after a loss. After base initialisation it adds the ride info and
 * the attackable elements.
 */
using UnityEngine;

public class HudSinglePlayerTutorialKingdom : HudEnemyKingdomBase
{

	[SerializeField] HudEnemyResourcesIndicators HudTutorialTownInfoPrefab;

	protected override HudEnemyResourcesIndicators ResourcesIndicator{
		get{return HudTutorialTownInfoPrefab;}
	}

	protected override void RefreshControls ()
	{
		if(TownManager.CurrentState == AttackState.Lose){
			buttonGoBack.Hide (true); 
		}
	}

	public override void Initilialize ()
	{
		base.Initilialize ();
		InstanciateRideInfo ();
		InstantiateAttackableElements ();
	}
}
