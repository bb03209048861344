/*
 * Shop button with a badge that counts unread new shop products. It waits for the town scene to
 * load before wiring the building-upgrade and category-selection events, and each of those events
 * recounts the badge. It unhooks them on destroy.
 */
using Talvania.Utils;
using UnityEngine;

public class HudShopButton : UIButtonBase
{
	[SerializeField] UIBadgeManager badge;
	
	[SerializeField] SimpleSprite decoration;
	
	int UnlockedBuildings { get { return Locator.UIForMyTown.Shop.NotReadedNewProducts; } }
	
	public override void Start ()
	{
		// Without a town manager nothing is wired, so the badge is never refreshed by events.
		if(MyTownManager.Instance != null)
		{
			TownManager town = (TownManager)MyTownManager.Instance; 
			town.SceneLoadedDelegate += Initialize;
		}
		base.Start ();
	}
	
	void Initialize ()
	{
        if (Locator.UIForMyTown != null)
		{
            MyTownManager.Instance.BuildingUpgraded += OnBuildingUpgraded;
            Locator.UIForMyTown.Shop.CategorySelected += OnCategorySelected;
			RefreshBadge ();
		}
	}

	/// <summary>
	/// Opens the shop on its buildings.
	/// </summary>
	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();
		Locator.UIForMyTown.Shop.ShowCategory(ShopCategory.ResourceBuildings);
	}
	
	public override void OnDestroy()
	{
		if (MyTownManager.Instance != null)
		{	
			MyTownManager.Instance.BuildingUpgraded -= OnBuildingUpgraded;
		}
		
		if(Locator.UIForMyTown != null && Locator.UIForMyTown.Shop != null)
		{
			Locator.UIForMyTown.Shop.CategorySelected -= OnCategorySelected;
		}
		base.OnDestroy ();
	}
	
	private void OnCategorySelected (ShopCategory obj)
	{
		RefreshBadge ();
	}
	
	private void OnBuildingUpgraded (BasicBuildingInfo obj)
	{
		// Only main buildings of element type Building change the count, and other upgrades are
		// ignored.
		if ( GlobalParams.Instance.GameInfo.IsMainBuilding(obj.Subtype) && obj.ElementType == ElementType.Building)
		{
			RefreshBadge();
		}
	}
	
	public void RefreshBadge()
	{
		if (GlobalParams.Instance != null)
		{
			int newProducts = UnlockedBuildings;
			// A count of zero hides the badge, while a positive count such as 3 shows 3.
			if (newProducts > 0)
			{
				badge.Show(newProducts);
			}
			else if (badge.IsVisible)
			{
				badge.Hide();
			}
		}
	}
	

	public override void Hide (bool shouldBeVisible)
	{
		base.Hide (shouldBeVisible);
		decoration.Hide (shouldBeVisible);

		// The badge's active state is flipped only while it is visible, so a hidden badge stays
		// hidden.
		if (badge.IsVisible) {
			badge.gameObject.SetActive(!shouldBeVisible);
		}
	}
}
