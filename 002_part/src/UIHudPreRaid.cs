/*
 * Pre-raid HUD with a countdown and a paid button for switching to another enemy town.
 */
using UnityEngine;
using Talvania.Utils;

public class UIHudPreRaid : UIWidget
{
	private bool HasResourcesForChangeTown {get{ return EnemyKingdomManager.Instance.HasResourcesForChangeTown ();}}
	
	private LoadingDataForRaid RaidData{get{return DragonLevelLoader.Instance.DataForRaid;}}
	
	[SerializeField] DragonUIButtonResources buttonNext;
	
	[SerializeField] HudPreRaidCountDown hudCounter;
	
	public HudPreRaidCountDown HudCounter { 
		get{return hudCounter;}
	}
	
	public override bool IsVisible {
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}
	
	void Start ()
	{
		SetupButtonColor ();
	}
	
	protected override void InitializeComponents ()
	{
		// Falls back to a child countdown when none is assigned in the inspector.
		if (!hudCounter) {
			hudCounter = gameObject.GetComponentInChildren<HudPreRaidCountDown> ();
		}
		buttonNext.Setup (EnemyKingdomManager.Instance.ChangeEnemyCost);
		buttonNext.Pressed += OnNextButtonPressed;
		hudCounter.IsVisible = true;
		// A revenge opponent id hides the next button, so this raid offers no switch button.
		if (RaidData.revengeOpponentId != null) {
			buttonNext.Hide (true);
		}
	}
	
	private void SetupButtonColor ()
	{
		// Checked once at Start: enough resources gives an enabled green button, otherwise it is a
		// disabled grey one.
		buttonNext.IsEnabled = HasResourcesForChangeTown;
		buttonNext.SetColor (HasResourcesForChangeTown ? ColorType.Green : ColorType.Gray);
	}
	
	private void OnNextButtonPressed (IPressable obj)
	{
		EnemyKingdomManager.Instance.ChangeEnemy ();
	}
}
