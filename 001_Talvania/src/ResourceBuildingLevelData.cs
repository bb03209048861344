/*
 * Adds a backend-loaded storage capacity to a building level. After population, a negative
 * capacity is replaced by the field's declared default, with a warning.
 */
using System;
using System.Reflection;
using UnityEngine;

[Serializable]
public class ResourceBuildingLevelData : BuildingLevelData
{
	[SerializeField]
	[DataSource(DataSourceType.Backend, defaultValue = 1000)]
	protected int capacity = 1000;

	public int Capacity {
		get {
			return this.capacity;
		}
	}

	public override void OnDataPopulated ()
	{
		base.OnDataPopulated ();

		// Zero is kept as it is. Only values below it, such as -5, are replaced.
		if (this.Capacity < 0) {
			// The field is found by its name, so renaming capacity breaks this lookup.
			int defaultCapacity = (int)Helpers.GetDataSourceDefaultValue (typeof(ResourceBuildingLevelData).GetField("capacity", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
			Debug.LogWarning ("capacity can't be lower than 0. Using default value: " + defaultCapacity);

			this.capacity = defaultCapacity;
		}
	}
}
