using System;
using UnityEngine;

/// <summary>
/// An item of the shop's list of buildings; OnSetUpDelegate is told the subtype of the building it is
/// set up with (a tutorial highlight waits for its building that way). It can be pressed while the
/// castle's level allows one more of the building; pressing it closes the shop and starts placing
/// the building, which is bought once its place is confirmed.
/// </summary>
public class ShopItemBuilding : ShopItem
{
	public Action<int> OnSetUpDelegate;

	[SerializeField]
	private DragonPlaceAfterPurchaseHelper placeAfterPurchasePrefab;

	private ShopButtonDataForBuilding data;

	public void SetUp(ShopButtonDataForBuilding data)
	{
		this.data = data;
		SetUp(Locator.ReadableNameProvider.GetBuildingNameForUI(data.subtype), UITools.GetReadableNumber(data.cost.amount));
		int mainBuildingLevel = MyTownManager.Instance.MainBuilding.BasicBuildingInfo.Level;
		IsEnabled = mainBuildingLevel >= data.requiredMainBuildingLevel && data.alreadyBuiltQuantity < data.maxBuildableQuantity;
		if (OnSetUpDelegate != null)
		{
			OnSetUpDelegate(data.subtype);
		}
	}

	protected override void OnButtonPressed(IPressable pressed)
	{
		base.OnButtonPressed(pressed);
		GetComponentInParent<Shop>().Close();
		DragonPlaceAfterPurchaseHelper placement = Instantiate(placeAfterPurchasePrefab) as DragonPlaceAfterPurchaseHelper;
		placement.Initialize(data.subtype);
	}
}
