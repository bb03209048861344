/*
 * Holds a list of stolen eggs, exposes their count, and hands them out one at a time in list
 * order.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class EggStolenList : IContainer
{
	[ DataSourceAttribute(DataSourceType.Mandatory) ]
	public List<EggContainer> eggsData = new List<EggContainer>();
	
	public int CountEggsStolen { get { return eggsData.Count; } }
	
	/// <summary>
	/// Removes and returns the first egg, or null when the list is empty.
	/// </summary>
	public EggContainer PopEggStolen()
	{
		EggContainer eggRef = null;
		if (eggsData.Count > 0)
		{
			eggRef = eggsData[0];
			eggsData.Remove(eggRef);
		}
		
		return eggRef;
	}
	
	#region IContainer implementation
	public void OnDataPopulated() {}
	#endregion
}
