using System;
using UnityEngine;

/// <summary>
/// An item of the shop's list of buildings. Each time it is set up with a building it tells
/// OnSetUpDelegate the building's subtype (a tutorial highlight waits for its building that way).
/// </summary>
public class ShopItemBuilding : MonoBehaviour
{
	public Action<int> OnSetUpDelegate;

	public void SetUp(ShopButtonDataForBuilding data)
	{
		if (OnSetUpDelegate != null)
		{
			OnSetUpDelegate(data.subtype);
		}
	}
}
