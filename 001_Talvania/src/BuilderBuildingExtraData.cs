/*
 * Stores extra building costs keyed by how many buildings were already purchased. A lookup falls
 * back to the nearest lower key that has a cost.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuilderBuildingExtraData
{
	Dictionary<int, int> extraCostByAlreadyPurchasedBuildings = new Dictionary<int, int>();

	public int GetExtraCostByAlreadyPurchased(int alreadyPurchasedBuildingCount)
	{
		// The search starts one above the count. With keys {0:10, 3:50} and a count of 4, it
		// checks 5, 4 and then 3, and returns 50.
		for (int i = alreadyPurchasedBuildingCount + 1; i >= 0; i--)
		{
			if (extraCostByAlreadyPurchasedBuildings.ContainsKey(i)) return extraCostByAlreadyPurchasedBuildings[i];
		}

		return 0;
	}

	public void AddExtraCostByAlreadyPurchased(int alreadyPurchasedBuildingCount, int cost)
	{
		// A repeated key keeps its first cost and only logs a warning.
		if (!extraCostByAlreadyPurchasedBuildings.ContainsKey(alreadyPurchasedBuildingCount))
		{
			extraCostByAlreadyPurchasedBuildings.Add(alreadyPurchasedBuildingCount, cost);
		}
		else
		{
			Debug.LogWarning("Found duplicated extraCostByAlreadyPurchasedBuildings: " + alreadyPurchasedBuildingCount);
		}
	}
}
