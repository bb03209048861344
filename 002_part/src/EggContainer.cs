/*
 * Carries one egg's dragon type, the id of its original owner and its original time gate, and
 * writes them into a hashtable under the keys above.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EggContainer : IContainer
{
	private const string TYPE = "type";
	private const string OWNER_ID = "originalOwnerId";
	private const string TIME_GATE = "originalTimeGate";
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "") ]
	public string originalOwnerId;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = DragonType.None) ]
	public DragonType type = DragonType.None;
	
	[ DataSourceAttribute(DataSourceType.Mandatory, optional = true) ]
	public TempTimeGateData originalTimeGate = new TempTimeGateData();
	
	#region IContainer implementation
	public void OnDataPopulated() {}
	
	public Hashtable ToHashtable()
	{
		Hashtable table = new Hashtable();
		// The type is stored as its enum name. The time gate is always written, nested as its own
		// table.
		table.Add(TYPE, type.ToString());
		table.Add(OWNER_ID, originalOwnerId);
		table.Add(TIME_GATE, originalTimeGate.ToHashtable());
		
		return table;
	}
	#endregion
}
