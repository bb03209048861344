/*
 * Adds a building subtype to the base building loading data, exposes it as an int, and writes it
 * into the hashtable.
 */
using System;
using System.Collections;

[System.Serializable]
public class KingdomBuildingLoadingData : BuildingLoadingData
{
	private const string SUBTYPE = "subtype";
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = BuildingSubtype.Invalid) ]
	public BuildingSubtype subtype;

	#region [Base Overrides]
	public override int SubtypeAsInt
	{
		get { return (int)subtype; }
	}
	
	public override Hashtable ToHashTable()
	{
		var ht = base.ToHashTable();
		// Written as the enum name, not as the number that SubtypeAsInt returns.
		ht.Add(SUBTYPE, subtype.ToString());
		
		return ht;
	}
	#endregion	
}
