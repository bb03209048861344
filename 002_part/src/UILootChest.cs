/*
 * Loot chest reveal screen, hidden from Awake. Show makes it visible, starts the closed-chest
 * animation and glow, and puts the enemy main building level in the title. Tapping the overlay
 * created in Start opens the chest. That hides the tip, stops the glow, plays the open animation
 * and sound, and passes the stored continue callback to the loot controller.
 */
using UnityEngine;

public class UILootChest : MonoBehaviour
{
	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel openChestTip;

	[SerializeField]
	private UIOverlay overlayPrefab;

	[SerializeField]
	private Vector3 overlayOffset = new Vector3(0f, 0f, 0.2f);

	[SerializeField]
	private UILootController lootController;

	[SerializeField]
	private UIPanel chestInitialAnimation;

	[SerializeField]
	private UIPanel chestOpenAnimation;

	[SerializeField]
	private UISpriteAlphaAnimation chestTopGlowAnimation;

	[SerializeField]
	private UISpriteAlphaAnimation chestBottomGlowAnimation;

	[SerializeField]
	private AudioClip openChestSound;

	private UIOverlay overlay;

	private bool isOpened;

	private System.Action ContinueButtonPressedCallback;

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
	}

	private void Start()
	{
		// At most one overlay is made, and only when a prefab is assigned; it becomes a child
		// placed at overlayOffset, which defaults to 0.2 on z.
		if (overlayPrefab != null && overlay == null)
		{
			InstantiateOverlay();
		}
	}

	private void InstantiateOverlay()
	{
		overlay = UnityEngine.Object.Instantiate(overlayPrefab) as UIOverlay;
		overlay.transform.parent = base.transform;
		overlay.transform.localPosition = overlayOffset;
		overlay.PressBlockerDelegate = OnOverlayPressed;
	}

	private void OnOverlayPressed(IPressable obj)
	{
		isOpened = true;
		StartEffectsOfOpenChest();
		// Clearing the delegate makes the first press the only one that opens the chest.
		overlay.PressBlockerDelegate = null;
	}

	private void StartEffectsOfOpenChest()
	{
		ChangeTipVisibility();
		lootController.Show(ContinueButtonPressedCallback);
		chestOpenAnimation.BringIn();
		chestTopGlowAnimation.Stop();
		chestBottomGlowAnimation.Stop();
		PlayOpenChestSound();
	}

	private void PlayOpenChestSound()
	{
		if (Locator.UIForTown != null && openChestSound != null)
		{
			(Locator.UIForTown as UIBase).SoundPlayer.PlayClip(openChestSound);
		}
	}

	private void StartVisualEffects()
	{
		ChangeTipVisibility();
		chestInitialAnimation.BringIn();
		chestTopGlowAnimation.Play();
		chestBottomGlowAnimation.Play();
	}

	public void Show(System.Action acceptCallback)
	{
		IsVisible = true;
		StartVisualEffects();
		SetupTitle();
		ContinueButtonPressedCallback = acceptCallback;
	}

	private void SetupTitle()
	{
		int level = EnemyTownManager.Instance.MainBuilding.BasicBuildingInfo.Level;
		string localizedCopy = UITools.GetLocalizedCopy(titleLabel.LocalizationKey);
		// Only the literal {0} is replaced, so for level 7 the copy's {0} becomes 7.
		string text = localizedCopy.Replace("{0}", level.ToString());
		titleLabel.Text = text;
	}

	public void Hide()
	{
		IsVisible = false;
	}

	private void ChangeTipVisibility()
	{
		// The tip shows while the chest is closed and hides once isOpened is set.
		openChestTip.gameObject.SetActive(!isOpened);
	}
}
