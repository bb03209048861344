using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An amount of one resource type, the type kept as its int value.
/// </summary>
[Serializable]
public class ResourceAmount : IContainer
{
	public int resourceType;
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int amount;

	public ResourceAmount()
	{
	}

	public ResourceAmount(int resourceType, int amount)
	{
		this.resourceType = resourceType;
		this.amount = amount;
	}

	public ResourceAmount(ResourceType resourceType, int amount)
		: this((int)resourceType, amount)
	{
	}

	/// <summary>
	/// What buying this amount costs, in the resource that buys resources.
	/// </summary>
	public ResourceAmount Price
	{
		get
		{
			IGameInfo gameInfo = GlobalParams.Instance.GameInfo;
			int priceType = gameInfo.GetResourceToBuyResourcesType();
			int price = GetPrice(amount, gameInfo.GetResourceRanges(resourceType), gameInfo.GetResourceRanges(priceType));
			return new ResourceAmount(priceType, price);
		}
	}

	/// <summary>
	/// The price grows linearly between the points of the server's ranges, as a time gate's skip
	/// cost does: an amount equal to the i-th amount range costs the i-th price range. Below the
	/// first point the price is the first range's, past the last it keeps the last slope. Any
	/// amount costs at least 1.
	/// </summary>
	private static int GetPrice(int amount, List<int> amounts, List<int> prices)
	{
		if (amount <= 0 || amounts == null || prices == null || amounts.Count == 0 || prices.Count < amounts.Count)
		{
			return amount > 0 ? 1 : 0;
		}
		if (amount <= amounts[0])
		{
			return Mathf.Max(prices[0], 1);
		}
		if (amounts.Count == 1)
		{
			return Mathf.Max(Mathf.CeilToInt((float)prices[0] * amount / amounts[0]), 1);
		}

		int index = 1;
		while (index < amounts.Count - 1 && amount > amounts[index])
		{
			index++;
		}

		float fromAmount = amounts[index - 1];
		float toAmount = amounts[index];
		float fromPrice = prices[index - 1];
		float toPrice = prices[index];
		float price = fromPrice + (amount - fromAmount) * (toPrice - fromPrice) / (toAmount - fromAmount);
		return Mathf.Max(Mathf.CeilToInt(price), 1);
	}

	/// <summary>
	/// The part of the cost that the player's town does not hold, of the cost's type; 0 when the
	/// town holds enough.
	/// </summary>
	public static ResourceAmount GetMissingResourceAmount(ResourceAmount cost)
	{
		int available = TownManager.Instance.MyTownResources.GetAmount(cost.resourceType);
		return new ResourceAmount(cost.resourceType, Math.Max(cost.amount - available, 0));
	}

	/// <summary>
	/// The sum of two amounts of the same resource; the result takes the first one's type.
	/// </summary>
	public static ResourceAmount operator +(ResourceAmount first, ResourceAmount second)
	{
		return new ResourceAmount(first.resourceType, first.amount + second.amount);
	}

	public virtual void OnDataPopulated()
	{
	}
}
