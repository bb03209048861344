/*
 * Hands out the serialized tab views' UITab objects in order, one per CreateTab call, returning
 * null for every call past the last view.
 */
using System;
using UnityEngine;

[Serializable]
public class UITabsFactory : IUITabsFactory
{
	[SerializeField] UITabView[] availableTabs;
	int currentIndex = -1;	
	
	#region Properties
	
	public int AvailableTabsCount
	{
		get
		{
			return availableTabs.Length;
		}
	}
	
	#endregion	
	
	#region Methods
	
	public IUITab CreateTab ()
	{		
		currentIndex ++;
		if (availableTabs.Length > currentIndex)
		{
			return availableTabs[currentIndex].Tab;	
		}
		else 
		{
			return null;
		}				
	}
	
	#endregion
}
