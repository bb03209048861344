/*
 * Tracks built dragon nests and nests under construction. UpdateDragonNestList replaces a nest
 * with the same element id, or adds it and drops one null entry from the under-construction list.
 * Total counts both lists, and the free count checks built nests only.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListDragonNest
{
	public List<PlaceableDragonNest> DragonNests { get; private set; }

	public List<PlaceableBuildingUnderConstruction> DragonNestsUnderConstruction { get; private set; }

	public int TotalNest 
	{
		get { return DragonNests.Count + DragonNestsUnderConstruction.Count; }
	}

	public int CountNestFree
	{
		get
		{
			int result = 0;
			foreach(PlaceableDragonNest nest in DragonNests) 
			{
				if (nest.IsFree)
				{
					++result;
				}
			}
			return result;
		}
	}

	public ListDragonNest()
	{
		DragonNests = new List<PlaceableDragonNest>();
		DragonNestsUnderConstruction = new List<PlaceableBuildingUnderConstruction>();
	}

	private void UpdateDragonNestUnderConstructionList()
	{
		// Scans from the end so the latest null entry is the one removed.
		int lastElementIndex = DragonNestsUnderConstruction.Count - 1;
		for (int i = lastElementIndex; i >= 0; --i)
		{
			if (DragonNestsUnderConstruction[i] == null)
			{
				DragonNestsUnderConstruction.RemoveAt(i);
				// Only one null is removed per call: [A, null, null] becomes [A, null].
				return;
			}
		}
	}

	public void UpdateDragonNestUnderConstructionList(PlaceableBuildingUnderConstruction nest)
	{
		// Null nests are not added.
		if (nest != null)
		{
			DragonNestsUnderConstruction.Add(nest);
		}
	}

	public void UpdateDragonNestList(PlaceableDragonNest nest)
	{
		int lastElementIndex = DragonNests.Count - 1;
		for (int i = lastElementIndex; i >= 0; --i)
		{
			// Matched by element id, so a new object for an existing nest replaces the old entry.
			if (DragonNests[i].BasicInfo.ElementID == nest.BasicInfo.ElementID)
			{
				DragonNests[i] = nest;
				return;
			}
		}
		// Only a new nest trims the under-construction list; a replacement leaves it as it is.
		DragonNests.Add(nest);
		UpdateDragonNestUnderConstructionList();
	}
}
