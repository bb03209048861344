/*
 * Enemy-kingdom HUD layer that manages the retreat button and the defeated-dragon alert on top of
 * the shared HUD base. Retreat visibility follows the attack state on each control refresh and
 * hides while the player rides a dragon. A retreat press only opens a confirmation popup, and the
 * actual retreat runs from the popup's accept callback.
 */
using UnityEngine;

public abstract class HudEnemyKingdom : HudEnemyKingdomBase
{
	[SerializeField] DragonUIButtonIcon buttonRetreat;
	[SerializeField] HudEnemyResourcesIndicators HudInfoPrefab;

	const string DRAGON_DEFEATED_KEY = "RAID_DRAGON_DEFEATED";

	#region Protected Properties
	protected override HudEnemyResourcesIndicators ResourcesIndicator{get{return HudInfoPrefab;}}

	#endregion

	public override void Initilialize()
	{
		base.Initilialize();
		InstanciateRideInfo();
		InstantiateAttackableElements();
		buttonRetreat.Hide(true);
	}
	
	#region MonoBehaviour
	protected override void Awake()
	{
		base.Awake();
		
		if (TownManager) TownManager.DragonDead += OnDragonDead;

		if (buttonRetreat)buttonRetreat.Pressed += OnRetreatButtonPressed;
	}

	void OnDragonDead ()
	{
		Locator.UIForEnemyTown.AlertMessageManager.Show(UITools.GetLocalizedCopy(DRAGON_DEFEATED_KEY));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (buttonRetreat) buttonRetreat.Pressed -= OnRetreatButtonPressed;
	}
	#endregion
	protected override void UpdateComponentVisibility ()
	{
		base.UpdateComponentVisibility();
		buttonRetreat.Hide(PlayerIsRidingADragon);
	}
	protected override void RefreshControls()
	{
		UpdateVisibilityButtonRetreat();
		UpdateHudByTownManagerState();
	}

	protected abstract void UpdateHudByTownManagerState();

	/// <summary>
	/// Attacking shows the button, and Victory hides it and closes any open popup. Other states
	/// leave the button as it is.
	/// </summary>
	void UpdateVisibilityButtonRetreat ()
	{
		switch (EnemyKingdomManager.Instance.CurrentState)
		{
			case AttackState.Attacking:
				buttonRetreat.Hide(false);
				break;
			case AttackState.Victory:
				buttonRetreat.Hide(true);
				Locator.PopUp.Hide();
				break;
		}
	}

	/// <summary>
	/// Writes a new accept callback into the shared confirmation data on each press, so the
	/// callback always refers to the latest pressed button.
	/// </summary>
	void OnRetreatButtonPressed (IPressable button)
	{
		PopUpData retreatData = CommonMessages.SceneInstance.RetreatConfirmation;
		retreatData.acceptButton.pressCallback = () => {OnRetreatConfirmed(button);};
		Locator.PopUp.Show(retreatData);
	}

	/// <summary>
	/// Hides the button before retreating so it cannot be pressed again.
	/// </summary>
	void OnRetreatConfirmed (IPressable button)
	{
		UIButtonBase btn = button as UIButtonBase;
		btn.Hide(true);
		EnemyKingdomManager.Instance.RetreatBattle();
	}

}
