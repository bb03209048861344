/*
 * Holds locally sourced decoration entries and answers cost lookups by subtype.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

[Serializable]
public class DecorationDataCollection : IContainer {

	[SerializeField]
	[DataSource(DataSourceType.Local)]
	private List<DecorationDataContainer> decorations;


	public void OnDataPopulated()
	{
	}


	public ResourceAmount GetResourceForCost(DecorationSubtype subtype)
	{
		// Find returns the first match; a missing subtype warns and returns null, so callers must
		// check.
		DecorationDataContainer dec = decorations.Find(d => d.Subtype == subtype);
		if(dec == null)
		{
			UnityEngine.Debug.LogWarning("Missing general data for decoration " + subtype);
			return null;
		}

		return new ResourceAmount((int)dec.ResourceType, dec.Cost);
	}
}
