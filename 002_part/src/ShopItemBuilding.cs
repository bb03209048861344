using System;
using UnityEngine;

/// <summary>
/// An item of the shop's list of buildings; OnSetUpDelegate is told the subtype of the building it is
/// set up with (a tutorial highlight waits for its building that way).
/// </summary>
public class ShopItemBuilding : MonoBehaviour
{
	public Action<int> OnSetUpDelegate;
}
