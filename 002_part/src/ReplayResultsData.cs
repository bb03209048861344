using System.Collections;
using UnityEngine;

/// <summary>
/// How a recorded raid ended: the honor the attacker gained and the eggs it snatched. The replay
/// shows the same results.
/// </summary>
[System.Serializable]
public class ReplayResultsData : IContainer, IContainerToHashtable
{
	private const string HONOR_GAINED = "honorGained";
	private const string SNATCHED_EGGS = "snatchedEggs";

	[DataSource(DataSourceType.Mandatory, defaultValue = 0)]
	[SerializeField]
	private int honorGained;

	[DataSource(DataSourceType.Mandatory)]
	[SerializeField]
	private EggDataList snatchedEggs = new EggDataList();

	public ReplayResultsData() { }

	public ReplayResultsData(int honorGained, EggDataList snatchedEggs)
	{
		this.honorGained = honorGained;
		this.snatchedEggs = snatchedEggs;
	}

	public int HonorGained { get { return honorGained; } }

	public EggDataList SnatchedEggs { get { return snatchedEggs; } }

	public Hashtable ToHashTable()
	{
		return new Hashtable() { { HONOR_GAINED, honorGained }, { SNATCHED_EGGS, snatchedEggs.ToHashTable() } };
	}

	public void OnDataPopulated() { }
}
