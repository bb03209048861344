using System.Collections;
using UnityEngine;

/// <summary>
/// A player of a recorded raid, with the family of its rider: the replay loads the town scene of
/// the attacker's family.
/// </summary>
[System.Serializable]
public class DragonReplayUserDataManager : ReplayUserDataManager
{
	private const string RIDER_FAMILY = "riderFamily";

	[DataSource(DataSourceType.Backend, defaultValue = DragonFamily.Invalid)]
	[SerializeField]
	private DragonFamily riderFamily = DragonFamily.Invalid;

	public DragonReplayUserDataManager() { }

	public DragonReplayUserDataManager(DragonReplayDataDescriptor data, DragonFamily riderFamily) : base(data)
	{
		this.riderFamily = riderFamily;
	}

	public DragonFamily RiderFamily { get { return riderFamily; } }

	/// <summary>
	/// The family is written as its enum name, as it is read.
	/// </summary>
	public override Hashtable ToHashTable()
	{
		Hashtable table = base.ToHashTable();
		table.Add(RIDER_FAMILY, riderFamily.ToString());
		return table;
	}
}
