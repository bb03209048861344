/*
 * One troop subtype with an amount, defaulting to the Invalid subtype and a count of one.
 */
using UnityEngine;

[System.Serializable]
public class TroopsLoadingData : IContainer
{
	[DataSource(DataSourceType.Static, defaultValue = TroopSubtype.Invalid)]
	public TroopSubtype subtype = TroopSubtype.Invalid;
	[DataSource(DataSourceType.Static, defaultValue = 1)]
	public int amount = 1;

	public void OnDataPopulated() {}
}
