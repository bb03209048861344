/*
 * Converts three backend floats to a Vector3 and back: OnDataPopulated builds Vector from the
 * fields, and ToHashTable writes Vector under keys x, y and z.
 */
using System.Collections;
using UnityEngine;

public class Vector3Container : IContainer, IContainerToHashtable
{
	[DataSource(DataSourceType.Backend, defaultValue = 0f)]
	private float x;

	[DataSource(DataSourceType.Backend, defaultValue = 0f)]
	private float y;

	[DataSource(DataSourceType.Backend, defaultValue = 0f)]
	private float z;

	public Vector3 Vector
	{
		get;
		set;
	}

	/// <summary>
	/// Vector keeps its default (0,0,0) until this is called.
	/// </summary>
	public void OnDataPopulated()
	{
		Vector = new Vector3(x, y, z);
	}

	public Hashtable ToHashTable()
	{
		return new Hashtable() {
			{ "x", Vector.x },
			{ "y", Vector.y },
			{ "z", Vector.z } };
	}
}
