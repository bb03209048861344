/*
 * Base HUD for attacking an enemy kingdom. Each Update compares the manager's attack state, the
 * riding flag and the selected dragon's health with values saved in the previous frame, and reacts
 * only to changes. State changes make subclasses refresh their controls, riding changes swap the
 * units bar, health bar and back button, and health changes redraw the health bar. Update does
 * nothing until EnemyKingdomManager.Instance exists, then subscribes once to BattleFinished. The
 * results screen is built in Awake and shown when the battle ends.
 */
using System;
using UnityEngine;


public abstract class HudEnemyKingdomBase :
HudEnemyTown
{
	#region Variables




	[SerializeField] protected DragonUIButtonIcon   buttonGoBack;
	[SerializeField] private UIHudAttackUnitsBar    unitsBarPrefab;
	[SerializeField] private UIProgressBar          dragonHealthBar;
	[SerializeField] private UIRaidResultsScreen    resultsScreenPrefab;

	private HudEnemyResourcesIndicators raidTownInfo;

	/// <summary>
	/// These are snapshots from the previous Update, and comparing against them turns per-frame
	/// polling into change detection.
	/// </summary>
	private bool playerWasRidingInLastUpdate = false;
	private int healthDragonInLastUpdate = 0;
	private AttackState prevAttackState;

	/// <summary>
	/// This is set the first time the manager is seen, so the BattleFinished subscription and the
	/// first state snapshot happen once.
	/// </summary>
	private bool townManagerExists = false;

	private UIRaidResultsScreen resultsScreen;

	#endregion

	#region Properties

	protected EnemyKingdomManager TownManager
	{
		get { return EnemyKingdomManager.Instance; }
	}
	
	protected bool PlayerIsRidingADragon
	{
		get { return EnemyKingdomManager.Instance.IsInDragonManualMode; }
	}

	protected bool AttackStateChangedSinceLastUpdate
	{
		get
		{
			// Without a manager no state change is reported, so RefreshControls is not triggered.
			if (!TownManager)
			{
				return false;
			}
			return (TownManager.CurrentState != prevAttackState);
		}
	}

	private bool PlayerRidingStateChangedSinceLastUpdate
	{
		get { return playerWasRidingInLastUpdate != PlayerIsRidingADragon; }
	}

	private bool DragonHealthChangedSinceLastUpdate
	{
		get { return healthDragonInLastUpdate != TownManager.SelectedDragon.Health; }
	}

	protected UIRaidResultsScreen ResultsScreen
	{
		get { return resultsScreen; }
	}

	protected abstract HudEnemyResourcesIndicators ResourcesIndicator { get; }

	#endregion

	#region Methods
	

	protected virtual void Start()
	{
		buttonGoBack.Hide(true);
		dragonHealthBar.Hide(true);
	}

	protected override void Awake()
	{
		base.Awake();

		if(buttonGoBack)
		{
			buttonGoBack.Pressed += OnGoBackButtonPressed;
		}

		InstantiateResultsScreen();
	}

	private void InstantiateResultsScreen()
	{
		resultsScreen = UnityEngine.Object.Instantiate(resultsScreenPrefab) as UIRaidResultsScreen;
		
		resultsScreen.transform.localPosition = Vector3.zero;
		resultsScreen.transform.parent = transform;
	}

	protected virtual void OnFinishBattle(bool hasAChest)
	{
		dragonHealthBar.Hide(true);
		IsVisible = false;
		// The results screen shows here unless a chest was won outside a single-player raid, which
		// leaves that case to subclasses that open the chest first.
		if (!hasAChest || EnemyKingdomManager.Instance.IsSingleplayerRaid)
		{
			ResultsScreen.Show();
		}
	}

	protected virtual void OnDestroy()
	{
		if(buttonGoBack)
		{
			buttonGoBack.Pressed -= OnGoBackButtonPressed;
		}
	}

	protected virtual void Update()
	{
		if(!townManagerExists)
		{
			if(TownManager == null)
			{
				return;
			}

			townManagerExists = true;

			EnemyTownManager.Instance.BattleFinished += OnFinishBattle;
			prevAttackState = TownManager.CurrentState;
		}

		if(AttackStateChangedSinceLastUpdate)
		{
			RefreshControls();
		}

		if(PlayerRidingStateChangedSinceLastUpdate)
		{
			UpdateComponentVisibility();
		}

		// Health is tracked only while the player rides a selected dragon.
		if(TownManager.SelectedDragon != null && PlayerIsRidingADragon)
		{
			RefreshDragonHealthBar();
		}

		playerWasRidingInLastUpdate = PlayerIsRidingADragon;
		prevAttackState = TownManager.CurrentState;
	}

	protected abstract void RefreshControls();
	
	private void RefreshDragonHealthBar()
	{
		if(DragonHealthChangedSinceLastUpdate)
		{
			dragonHealthBar.Value = TownManager.SelectedDragon.HealthRatio;
			// The raw Health is stored, not the ratio, because that is what the next comparison
			// reads.
			healthDragonInLastUpdate = TownManager.SelectedDragon.Health;
		}
	}

	protected virtual void UpdateComponentVisibility()
	{
		if(UIHudAttackUnitsBar.Instance)
		{
			UIHudAttackUnitsBar.Instance.IsVisible = !PlayerIsRidingADragon;
		}

		dragonHealthBar.Hide(!PlayerIsRidingADragon);
		buttonGoBack.Hide(!PlayerIsRidingADragon);
	}
	
	private void OnGoBackButtonPressed(IPressable obj)
	{
		if(PlayerIsRidingADragon)
		{
			EnemyKingdomManager.Instance.ExitFromDragonManualMode();
		}
	}

	protected void InstanciateRideInfo()
	{
		if(raidTownInfo == null)
		{
			raidTownInfo = UnityEngine.Object.Instantiate(ResourcesIndicator, Vector3.zero, Quaternion.identity) as HudEnemyResourcesIndicators;
			raidTownInfo.transform.parent = transform;
		}
	}

	protected void InstantiateAttackableElements()
	{
		new HudAttackableTownElements(unitsBarPrefab, transform, EnemyTownManager.Instance.SpawnableUnitsManager);
	}
	#endregion
}
