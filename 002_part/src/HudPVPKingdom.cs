/*
 * PvP raid HUD. Awake adds a chest window, Initilialize opens the pre-raid panel before base
 * setup, and each Update passes the raid's time left to the timer. State changes show the pre-raid
 * panel, start the timer when running, or hide the back button when idle. After a battle with a
 * chest, the chest window opens and its callback shows the results screen.
 */
using System;
using UnityEngine;

public class HudPVPKingdom :
HudEnemyKingdom
{
	#region Variables

	[SerializeField] private UIHudPreRaid   hudPreRaidPrefab;
	[SerializeField] private HudTimer       timer;
	[SerializeField] private UILootChest    chestWindowPrefab;

	private UIHudPreRaid    hudPreRaidPanel;
	private UILootChest		chestWindow;

	#endregion

	#region Methods

	protected override void Awake()
	{
		base.Awake();
		InstantiateChestWindow();
	}

	private void InstantiateChestWindow()
	{
		chestWindow = UnityEngine.Object.Instantiate(chestWindowPrefab) as UILootChest;

		chestWindow.transform.localPosition = Vector3.zero;
		chestWindow.transform.parent = transform;
	}

	protected override void Start ()
	{
		base.Start();
		this.timer.gameObject.SetActive(false);
	}

	protected override void Update()
	{
		base.Update ();
		this.timer.Refresh(PVPKingdomManager.Instance.TimeLeftInSeconds);
	}

	public override void Initilialize()
	{
		OnStartPreRaid();
		base.Initilialize();
	}

	private void OnStartPreRaid()
	{
		if (hudPreRaidPrefab != null)
		{
			hudPreRaidPanel = UnityEngine.Object.Instantiate(hudPreRaidPrefab) as UIHudPreRaid;
			hudPreRaidPanel.transform.parent = this.transform;
			hudPreRaidPanel.IsVisible = true;
		}
	}

	private void OnEndPreRaid()
	{
		if (hudPreRaidPanel != null)
			hudPreRaidPanel.IsVisible = false;
	}

	protected override void UpdateHudByTownManagerState()
	{
		switch(TownManager.CurrentState)
		{
		case AttackState.PreRaid:
			OnStartPreRaid();
			break;

		case AttackState.Running:
			this.timer.gameObject.SetActive(true);
			OnEndPreRaid();
			break;

		case AttackState.Idle:
			this.buttonGoBack.Hide(true);
			// The pre-raid panel, if it was created, is only hidden if it is still
			// showing.
			if (hudPreRaidPanel != null && hudPreRaidPanel.IsVisible)
			{
				OnEndPreRaid();
			}
			break;
		}
	}

	protected override void OnFinishBattle(bool hasAChest)
	{
		base.OnFinishBattle(hasAChest);
		// The timer is hidden after the base has hidden the health bar and the HUD.
		this.timer.gameObject.SetActive(false);
		if(hasAChest)
		{
			ShowChestWindow();
		}
	}

	private void ShowChestWindow()
	{
		// This is passed to the chest window so the results screen appears only when the chest
		// window calls back, after which the chest window is hidden.
		Action showResultScreen = () =>
		{
			ResultsScreen.Show();
			chestWindow.Hide();
		};
		chestWindow.Show(showResultScreen);
	}

	#endregion
}
