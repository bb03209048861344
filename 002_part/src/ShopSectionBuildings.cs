using UnityEngine;

/// <summary>
/// The shop's section of one category's buildings, listed in the shop's order for the category
/// with their pictures. The list is made again each time the shop opens, so it follows the town.
/// </summary>
public class ShopSectionBuildings : ShopSection
{
	[SerializeField]
	private ShopCategory category;
	[SerializeField]
	private ShopItemBuilding itemPrefab;

	private void OnEnable()
	{
		InitializeList();
	}

	protected override void InitializeList()
	{
		list.ClearList(true);
		Shop shop = GetComponentInParent<Shop>();
		foreach (ShopButtonDataForBuilding data in ShopHelpers.GetBuildingList(category))
		{
			ShopItemBuilding item = Instantiate(itemPrefab) as ShopItemBuilding;
			list.AddItem(item.gameObject);
			item.SetUp(data);
			shop.GetNormalBuildingPreviewImage(data.subtype, item.OnPreviewLoaded, null, item.Preloader);
		}
	}
}
