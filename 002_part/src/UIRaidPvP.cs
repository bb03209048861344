/*
 * Raid window block showing honor and a find-match button whose cost, derived from player XP, is
 * recomputed every frame. A press runs the shield's PvP check, with TryToGoToRaid as its
 * continuation.
 */
using UnityEngine;

public class UIRaidPvP : MonoBehaviour
{
	private const string HONOR_KEY = "HUD_RAID_WINDOW_HONOR";

	[SerializeField]
	private UIButtonResources findMatchButton;

	[SerializeField]
	private UILabel honorLabel;

	private void Awake()
	{
		// The honor text is built only here, as the localized label, a space, then the value.
		honorLabel.Text = string.Format("{0} {1}", UITools.GetLocalizedCopy("HUD_RAID_WINDOW_HONOR"), GlobalParams.Instance.Honor);
		SetupFindMatchButton();
		findMatchButton.Pressed += OnFindMatchButtonPressed;
	}

	private void SetupFindMatchButton()
	{
		int cost = SharedHelpers.CalcCostForRaid(GlobalParams.Instance.PlayerXP);
		ResourceAmount amount = new ResourceAmount(SharedHelpers.GetResourceTypeForRaid(), cost);
		findMatchButton.Setup(amount);
	}

	private void Update()
	{
		SetupFindMatchButton();
	}

	private void OnDestroy()
	{
		findMatchButton.Pressed -= OnFindMatchButtonPressed;
	}

	private void OnFindMatchButtonPressed(IPressable button)
	{
		SessionInformation.Instance.Shield.ValidateConditionsForPVP(TryToGoToRaid);
	}

	private void TryToGoToRaid()
	{
		PreEditionOperationValidator.GoToRaidValidation();
	}
}
