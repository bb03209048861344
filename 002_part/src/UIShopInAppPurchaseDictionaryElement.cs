/*
 * Shop entry that exposes an in-app purchase product id and its resource type, both chosen in the
 * inspector, as ints.
 */
using UnityEngine;

[System.Serializable]
public class UIShopInAppPurchaseDictionaryElement : UIShopInAppPurchaseDictionaryElementBase
{
	#region MonoBehaviour

	[SerializeField] private IAPProductID id;
	[SerializeField] private ResourceType resourceType;
	#endregion

	public override int ProductID 
	{
		get { return (int)id;}
	}

	public override int ResourceType
	{
		get { return (int)resourceType;}
	}
}
