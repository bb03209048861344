using System;
using UnityEngine;

/// <summary>
/// One product of the store as the server knows it: the product's number in the store's product
/// list and the amber it gives.
/// </summary>
[Serializable]
public class ProductData : IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Mandatory, defaultValue = 0)]
	protected int productID;

	[SerializeField]
	[DataSource(DataSourceType.Mandatory, defaultValue = 0)]
	protected int amount;

	public IAPProductID ProductID
	{
		get { return (IAPProductID)productID; }
	}

	public int Amount
	{
		get { return amount; }
	}

	public void OnDataPopulated()
	{
	}
}
