using System.Collections;
using UnityEngine;

/// <summary>
/// An egg snatched in a raid: its dragon type and the nest it was taken from.
/// </summary>
[System.Serializable]
public class EggData : IContainer, IContainerToHashtable
{
	private const string TYPE = "type";
	private const string NEST_ID = "nestID";

	[DataSource(DataSourceType.Mandatory, defaultValue = DragonType.None)]
	[SerializeField]
	private DragonType type = DragonType.None;

	[DataSource(DataSourceType.Mandatory, defaultValue = "")]
	[SerializeField]
	private string nestID;

	public EggData() { }

	public EggData(DragonType type, string nestID)
	{
		this.type = type;
		this.nestID = nestID;
	}

	public DragonType Type { get { return type; } }

	public string NestID { get { return nestID; } }

	/// <summary>
	/// The type is written as its enum name, as it is read.
	/// </summary>
	public Hashtable ToHashTable()
	{
		return new Hashtable() { { TYPE, type.ToString() }, { NEST_ID, nestID } };
	}

	public void OnDataPopulated() { }
}
