using UnityEngine;
using Talvania.Utils;

/// <summary>
/// Makes the rider of the player's rider family from its prefab in Resources.
/// </summary>
public class RiderLoader
{
	/// <summary>
	/// The prefab name is the family name followed by this suffix.
	/// </summary>
	private const string SUFFIX = " Rider";

	public Rider LoadAndInstantiateRider()
	{
		string prefabName = DragonGlobalParams.Instance.RiderFamily + SUFFIX;
		Rider riderPrefab = Resources.Load<Rider>(prefabName);
		Talvania.Utils.Logger.Log("Load " + prefabName, DebugLogType.Context);

		return Object.Instantiate(riderPrefab) as Rider;
	}
}
