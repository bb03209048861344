/*
 * Holds whether a boost is active, plus an optional time gate, and turns them into a hashtable.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class BoostLoadingData : IContainer
{
	private const string IS_ACTIVE = "isActive";
	private const string TIME_GATE = "timeGate";
	
	#region Fields
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory, defaultValue = false)]
	public bool isActive = false;
	
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory, optional = true)]
	public TimeGate timeGate = null;

	#endregion
	
	#region IContainer Implementation
	public void OnDataPopulated() {}
	
	public Hashtable ToHashtable()
	{
		Hashtable table = new Hashtable();
		table.Add(IS_ACTIVE, isActive);
		// The time gate key is left out when there is no gate, so readers must treat it as
		// optional.
		if (timeGate != null) table.Add(TIME_GATE, timeGate.ToHashTable());
		
		return table;
	}
	#endregion
}
