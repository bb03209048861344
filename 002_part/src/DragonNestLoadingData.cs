/*
 * Holds a nest building's saved state: an egg, the active gizmo name and a boost. The properties
 * read the egg's dragon type, tell whether an egg is present, and look up the active gizmo's
 * duration in the global gizmo data. free empties the nest by setting the egg type to None.
 * ToHashTable adds all three to the base table.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DragonNestLoadingData : KingdomBuildingLoadingData
{
	private const string EGG = "egg";
	private const string GIZMO = "activeGizmo";

	private const string BOOST = "boost";

	#region [Fields]
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory, optional = true, defaultValue = GizmoName.Invalid)]
	public GizmoName activeGizmo = GizmoName.Invalid;
	
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory, optional = true)]
	protected EggContainer egg = new EggContainer();
	
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory, optional = true)]
	public BoostLoadingData boost = new BoostLoadingData();
	#endregion
	
	#region [Properties]
	public DragonType EggType 
	{ 
		// The getter treats a null egg as None, but the setter needs a non-null egg.
		get { return egg != null ? egg.type : DragonType.None; } 
		set { egg.type = value; } 
	}
	
	public EggContainer Egg
	{
		get { return egg; }
		set { egg = value; }
	}
	
	public bool ContainsAnEgg
	{
		// Both Invalid and None count as an empty nest.
		get { return EggType != DragonType.Invalid && EggType != DragonType.None; }
	}

	public int ScheduledBoostingTime
	{
		get
		{
			// Returns the duration of the first gizmo whose name matches. It returns 0 when no
			// gizmo is active or no entry matches.
			if (activeGizmo != GizmoName.Invalid)
			{
				foreach (GizmoData gizmo in DragonGlobalParams.Instance.GizmosData.gizmos)
				{
					if (gizmo.name == activeGizmo) return gizmo.duration;
				}
			}
			return 0;
		}
	}
	#endregion
	
	public void free()
	{
		EggType = DragonType.None;
	}
	
	public override Hashtable ToHashTable ()
	{
		var ht = base.ToHashTable();
		
		ht.Add(EGG, Egg.ToHashtable());
		ht.Add(GIZMO, activeGizmo.ToString());
		ht.Add(BOOST, boost.ToHashtable());
		
		return ht;
	}
}
