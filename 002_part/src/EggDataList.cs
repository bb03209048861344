using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The eggs snatched in a raid, in the order they were taken.
/// </summary>
[System.Serializable]
public class EggDataList : IContainer, IContainerToHashtable
{
	private const string EGGS_DATA = "eggsData";

	[DataSource(DataSourceType.Mandatory)]
	[SerializeField]
	private List<EggData> eggsData = new List<EggData>();

	public List<EggData> EggsData { get { return eggsData; } }

	public Hashtable ToHashTable()
	{
		return new Hashtable() { { EGGS_DATA, ListUtils.GetListOfHashTables(eggsData) } };
	}

	public void OnDataPopulated() { }
}
