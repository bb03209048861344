/*
 * Loot panel shown after a chest opens. Show reads the chest data from EnemyKingdomManager, makes
 * the panel visible, starts its panel sequence and repositions its screen placements. It then
 * fills one resource indicator per chest resource. The continue button calls the callback passed
 * by the last Show.
 */
using UnityEngine;

public class UILootController : MonoBehaviour
{
	private System.Action continueButtonPressed;

	[SerializeField]
	private UIButtonBase continueButton;

	[SerializeField]
	private EZScreenPlacement[] placements;

	[SerializeField]
	private UIPanelSequence animSequence;

	[SerializeField]
	private UIResourceIndicator[] indicators;

	private IChestForUI chestData;

	public bool IsVisible
	{
		get
		{
			return base.gameObject.activeSelf;
		}
		private set
		{
			base.gameObject.SetActive(value);
		}
	}

	private void Awake()
	{
		IsVisible = false;
		continueButton.Pressed += OnContinueButtonPressed;
	}

	private void OnContinueButtonPressed(IPressable obj)
	{
		if (continueButtonPressed != null)
		{
			continueButtonPressed();
		}
	}

	public void Show(System.Action acceptCallback)
	{
		chestData = EnemyKingdomManager.Instance.ChestForUI;
		StartVisualEffects();
		SetupLoot();
		continueButtonPressed = acceptCallback;
	}

	private void SetupLoot()
	{
		// Indicator i shows resource i, so the indicators array must be at least as long as the
		// resource list; indicators past that count keep their earlier state.
		for (int i = 0; i < chestData.ChestResources.Count; i++)
		{
			indicators[i].IsVisible = true;
			indicators[i].SetUp(chestData.ChestResources[i]);
		}
	}

	private void StartVisualEffects()
	{
		IsVisible = true;
		animSequence.StartSequence();
		RefreshPlacements();
	}

	private void RefreshPlacements()
	{
		foreach (EZScreenPlacement placement in placements)
		{
			placement.PositionOnScreen();
		}
	}
}
