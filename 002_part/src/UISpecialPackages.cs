/*
 * Pop-up presenting one special package offer. SetUp stores the package and dismiss flag, shows
 * either the gnome or the resources container by image type, and fills in the name and prices.
 * Buying calls the package's Buy and closes the pop-up. Closing either asks for confirmation, with
 * a separate message for the last available time, or goes straight to OnCloseButtonConfirmed,
 * which dismisses the package only when allowed before the base close. AlwaysOpen is set when the
 * essence info window opens and cleared on buy or close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class SpecialDescriptor
{
	public string name;
	public IAPProductID id;
}

public class UISpecialPackages : UIPopUpBase
{
	// ------------------------------------------------------
	// CONSTANTS
	// ------------------------------------------------------
	private const string PREFIX_PACKAGE_NAME = "SPECIAL_PACKAGE_NAME_";

	// ------------------------------------------------------
	// SERIALIZED FIELDS
	// ------------------------------------------------------
	[SerializeField] private UILabel packageName;
	[SerializeField] private UILabel packagePrice;
	[SerializeField] private UILabel originalPrice;
	[SerializeField] private DragonUIButton buyButton;
	[SerializeField] private UIGnomeSpecialPackageContainer gnomePackage;
	[SerializeField] private UIResourcesSpecialPackageContainer resourcesPackage;

	/// <summary>
	/// Added to this pop-up's world position to place the essence info window.
	/// </summary>
	[SerializeField] private Vector3 essenceInfoWindowOffset;
	
	[SerializeField] private List<SpecialDescriptor> specialPackagesDescriptors;
	
	// ------------------------------------------------------
	// MEMBER VARIABLES
	// ------------------------------------------------------
	private bool canDissmis;
	/// <summary>
	/// Assigned by SetUp; every handler dereferences it, so SetUp must run before the pop-up is
	/// used.
	/// </summary>
	private ISpecialPackage package;
	private bool isAlwaysOpen;

	public override bool AlwaysOpen
	{
		get { return isAlwaysOpen; }
	}

	// ------------------------------------------------------
	// PROPERTIES
	// ------------------------------------------------------
	private UIDragonEssenceInfo EssenceInfoWindow
	{
		// Resolved from the UI service locator on each access.
		get { return Locator.UIForMyTown.ServiceLocator.GetService<UIDragonEssenceInfo>(); }
	}
	
	// ------------------------------------------------------
	// METHODS
	// ------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();

		buyButton.Pressed += OnBuyButtonPressed;
		resourcesPackage.onEssenceInfoButtonPressed += ShowEssenceInfoWindow;
	}

	private void ShowEssenceInfoWindow()
	{
		// Stays true until buy or close clears it, so the pop-up reports AlwaysOpen while the info
		// window is beside it.
		isAlwaysOpen = true;
		EssenceInfoWindow.transform.position = transform.position + essenceInfoWindowOffset;
		EssenceInfoWindow.IsVisible = true;
	}

	public void SetUp(ISpecialPackage package, bool canDissmis)
	{
		this.canDissmis = canDissmis;
		this.package = package;
		SetupContainer(package.Type);
		SetupCommonLabels();
	}
	
	private void SetupCommonLabels()
	{
		// The name is a localization key built from the prefix and the package name; prices are
		// shown as given.
		packageName.Text = UITools.GetLocalizedCopy(PREFIX_PACKAGE_NAME + package.Name);
		packagePrice.Text = package.Price;
		originalPrice.Text = package.OriginalPrice;
	}
	
    private void SetupContainer(SpecialPackageImageType packageType)
	{
       var isGnome = packageType == SpecialPackageImageType.Gnomes;
		if (isGnome)
		{
			gnomePackage.Setup(package);
		}
		else
		{
			resourcesPackage.Setup(package);
		}
		
		// Exactly one container is visible; the other is hidden even though it was not set up.
		gnomePackage.IsVisible = isGnome;
		resourcesPackage.IsVisible = !isGnome;
    }
	
	private void OnBuyButtonPressed(IPressable button)
	{
		package.Buy();
		// The flag is cleared and the pop-up closes right after Buy is requested; the purchase
		// result is not awaited.
		isAlwaysOpen = false;
		Close();
	}
	
	protected override void OnCloseButtonPressed(IPressable button)
	{
		isAlwaysOpen = false;
		// Cleared before asking, so even a cancelled confirmation leaves AlwaysOpen false.
		if (package.CanShowPopUpClose)
		{

			ShowCloseConfirmation(button);
		}
		else
		{
			OnCloseButtonConfirmed(button);
		}
	}
	

	private void ShowCloseConfirmation(IPressable button)
	{
		PopUpData data;
		if (package.IsLastTimeAvailable)
		{
			data = CommonMessages.SceneInstance.CloseSpecialPackageLastTimeConfirmation;
		}
		else
		{
			data = CommonMessages.SceneInstance.CloseSpecialPackageConfirmation;
		}
		
		// The accept callback on the shared PopUpData is overwritten on each close request so that
		// it captures this button.
		data.acceptButton.pressCallback = () => OnCloseButtonConfirmed(button);
		Locator.PopUp.Show(data);
	}
	
	private void OnCloseButtonConfirmed(IPressable button)
	{
		// The package is dismissed only when SetUp allowed it; the base close runs either way.
		if (canDissmis)
		{
			package.Dismiss();
		}
		base.OnCloseButtonPressed(button);
	}
}
