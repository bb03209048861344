using System;
using UnityEngine;

/// <summary>
/// Inspector entry for one in-app purchase package of the shop: the store's product and the
/// resource it gives. Its price and amount are filled in once the store's product list is loaded.
/// </summary>
[Serializable]
public abstract class UIShopInAppPurchaseDictionaryElementBase
{
	/// <summary>
	/// The store's formatted price, e.g. "$4.99".
	/// </summary>
	[HideInInspector] public string price;

	/// <summary>
	/// The amount of the resource the package gives.
	/// </summary>
	[HideInInspector] public int givenAmount;

	/// <summary>
	/// The package's picture in the shop.
	/// </summary>
	public string textureName;

	public abstract int ProductID { get; }

	public abstract int ResourceType { get; }
}
