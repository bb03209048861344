/*
 * Troop subtype and level pair loaded from general data and convertible to a hashtable.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class TroopLevel : IContainer, IContainerToHashtable
{
    private const string TYPE  = "type";
    private const string LEVEL = "level";

	[DataSource(DataSourceType.General)]
	public TroopSubtype type ;
	[DataSource(DataSourceType.General, defaultValue = 0)]
	public int level;
	
	/// <summary>
	/// A new troop starts at level 1.
	/// </summary>
	public void Create(TroopSubtype troopSubtype)
	{
		type = troopSubtype;
		level = 1;
	}
	
    public void OnDataPopulated()
	{
	}

    public Hashtable ToHashTable()
    {
        Hashtable hash = new Hashtable();
        // Type goes in as its enum name; level stays an int.
        hash.Add(TYPE , type.ToString());
        hash.Add(LEVEL, level          );
        return hash;
    }
}
