/*
 * Serializable pairing of a shop category with an ordered list of building subtypes, read by
 * DragonShop.GetOrderBuildingsInShop.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class OrderBuildingsInShop
{
	[SerializeField] ShopCategory shopCategory;
	[SerializeField] List<BuildingSubtype> listOrderBuildingsSubtypes;
	
	public ShopCategory ShopCategory
	{
		get { return shopCategory; }
		set { shopCategory = value; }
	}
		
	public List<BuildingSubtype> ListOrderBuildingsSubtypes
	{
		get { return listOrderBuildingsSubtypes; }
	}
}
