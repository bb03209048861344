using UnityEngine;

/// <summary>
/// The HUD's button of the gnome special package, shown while the package is offered or once it was
/// bought. Pressing it opens the package's popup while the package is offered.
/// </summary>
public class UISpecialPackageGnomeButton : UIButtonBase
{
	[SerializeField]
	private string packageName;

	/// <summary>
	/// Null when the package is not offered.
	/// </summary>
	private SpecialPackage package;

	public string PackageName
	{
		get { return packageName; }
	}

	private UISpecialPackages SpecialPackagesPopUp
	{
		get { return Locator.UIForMyTown.ServiceLocator.GetService<UISpecialPackages>(); }
	}

	public void Show(SpecialPackage package)
	{
		this.package = package;
		IsVisible = true;
	}

	public void Hide()
	{
		IsVisible = false;
	}

	/// <summary>
	/// An offer opened from the button is not dismissed when its popup closes.
	/// </summary>
	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();
		if (package != null)
		{
			SpecialPackagesPopUp.SetUp(package, false);
			SpecialPackagesPopUp.IsVisible = true;
		}
	}
}
