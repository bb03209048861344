/*
 * Gives element loading data a building subtype, exposes it as an int, and writes its enum name
 * into the base hashtable.
 */
using System;
using System.Collections;

[System.Serializable]
public class KingdomElementLoadingData : ElementLoadingData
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
		ht.Add(SUBTYPE, subtype.ToString());
		
		return ht;
	}
	#endregion	
}
