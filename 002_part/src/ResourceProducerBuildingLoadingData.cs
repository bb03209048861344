/*
 * Adds a boost to resource building data and appends its table under boost, after the base classes
 * have added the subtype and contained resources.
 */
using System;
using System.Collections;

[System.Serializable]
public class ResourceProducerBuildingLoadingData : ResourceBuildingLoadingData
{
	private const string BOOST = "boost";

	#region [Fields]

	[ DataSourceAttribute(DataSourceType.Mandatory, optional = true)]
	[UnityEngine.SerializeField]
	public BoostLoadingData boost = new BoostLoadingData();
	#endregion
	
	public override Hashtable ToHashTable ()
	{
		var ht = base.ToHashTable();
		ht.Add(BOOST, boost.ToHashtable());
		
		return ht;
	}
}
