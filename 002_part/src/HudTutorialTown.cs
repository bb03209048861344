/*
 * Tutorial-town HUD that adds an attack units bar and a raid results screen to the base town HUD.
 * It opens the results screen when the enemy kingdom reports that the battle has finished.
 */
using UnityEngine;

public class HudTutorialTown : HudTownBase
{
	
	[SerializeField] UIHudAttackUnitsBar unitsBarPrefab;
	
	[SerializeField] UIRaidResultsScreen resultsScreenPrefab;
	
	UIHudAttackUnitsBar unitsBar;
	
	UIRaidResultsScreen resultsScreen;
	
	protected EnemyKingdomManager TownManager { get { return EnemyKingdomManager.Instance; } }
	
	public override bool IsVisible{
		get { return base.IsVisible; }
		set{
			// Requires Initilialize to have run, since unitsBar is assigned only there.
			base.IsVisible = value;
			unitsBar.IsVisible = value;
		}
	}
	
	public override void Initilialize ()
	{
		base.Initilialize ();
		
		HudAttackableTownElements hudAttackableElements = new HudAttackableTownElements (unitsBarPrefab, 
		                                                                                 transform, 
		                                                                                 EnemyTownManager.Instance.SpawnableUnitsManager);
		unitsBar = hudAttackableElements.UnitsBar;
		InstantiateResultsScreen ();
		// The results screen is created before this subscription because the handler shows it.
		TownManager.BattleFinished += OnBatleFinished;
	}
	
	private void OnBatleFinished (bool obj)
	{
		resultsScreen.Show ();
	}
	
	private void InstantiateResultsScreen ()
	{
		resultsScreen = Instantiate (resultsScreenPrefab) as UIRaidResultsScreen;
		resultsScreen.transform.localPosition = Vector3.zero;
		resultsScreen.transform.parent = transform;
	}
}
