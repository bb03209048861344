using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pop-up shown for each reason an operation is not available, set in the inspector.
/// </summary>
[Serializable]
public class PopUpDataByAvailability
{
	[Serializable]
	public class Item
	{
		public Availability type;
		public PopUpData data = new PopUpData();
	}

	[SerializeField]
	private List<Item> items = new List<Item>();

	/// <summary>
	/// The pop-up for that reason, or null when none is set.
	/// </summary>
	public PopUpData Find(Availability type)
	{
		Item item = items.Find(i => i.type == type);
		return item != null ? item.data : null;
	}
}
