/*
 * HUD for watching a replay. Awake builds the results screen, Initilialize wires the back button
 * and the replay-end event, and Update passes the player's time left to the timer while the replay
 * runs. When the replay ends, the results screen is shown and the HUD is hidden. The back button
 * loads the player's own kingdom.
 */
using System;
using UnityEngine;


public class HudReplayTown :
HudTownBase
{
	#region Variables

	[SerializeField] private UIButtonBase          backButton;
	[SerializeField] private UIResultStars         starsManager;
	[SerializeField] private HudTimer              timer;
	[SerializeField] private UIFastForwardButton   fastForwardButton;
	[SerializeField] private GameObject[]          objectsActiveOnVisible;
	[SerializeField] private UIReplayResultsScreen resultsScreenPrefab;

	private UIReplayResultsScreen resultsScreen;

	#endregion

	#region Properties

	private LoadingDataForReplay DataForReplayTown
	{
		get { return LevelLoader.Instance.DataForReplay; }
	}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			starsManager.gameObject.SetActive(value);
			timer.gameObject.SetActive(value);
			
			fastForwardButton.IsVisible = value;
			
			// Extra objects set in the inspector follow the HUD's visibility, along with the
			// stars, the timer and the fast-forward button.
			foreach (var obj in this.objectsActiveOnVisible)
			{
				obj.SetActive(value);
			}
			
			base.IsVisible = value;
		}
	}

	#endregion

	#region Methods

	protected override void Awake()
	{
		base.Awake();
		InstantiateResultsScreen();
	}

	private void InstantiateResultsScreen()
	{
		resultsScreen = UnityEngine.Object.Instantiate(resultsScreenPrefab) as UIReplayResultsScreen;

		resultsScreen.transform.localPosition = Vector3.zero;
		resultsScreen.transform.parent = transform;
	}

	public override void Initilialize()
	{
		base.Initilialize();
		this.backButton.Pressed += this.OnBackButtonPress;
		ReplayKingdomManager.Instance.OnReplayEnd += ShowResultsScreen;
	}

	private void Update()
	{
		if (ReplayKingdomManager.Instance.State == ReplayState.Running)
		{
			timer.Refresh(ReplayKingdomManager.Instance.PlayerForUI.TimeLeft);
		}
	}

	private void OnBackButtonPress(IPressable pressable)
	{
		// The handler removes itself first, so a second press does nothing while the kingdom
		// loads.
		backButton.Pressed -= OnBackButtonPress;
		ReplayKingdomManager.Instance.LoadMyKingdom();
	}

	private void ShowResultsScreen()
	{
		resultsScreen.Show();
		IsVisible = false;
	}

	private void OnDestroy()
	{
		// The null check covers the case where the manager is destroyed first.
		if (ReplayKingdomManager.Instance != null)
		{
			ReplayKingdomManager.Instance.OnReplayEnd -= ShowResultsScreen;
		}
	}

	#endregion
}
