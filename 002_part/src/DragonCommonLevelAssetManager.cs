/*
 * Keeps one DragonEgg template per DragonType found in the scene at Initiate and hands out clones
 * of it. Instance is the base singleton cast to this type, so it is null when that singleton is
 * another subclass.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonCommonLevelAssetManager : CommonLevelAssetManager
{
	private Dictionary<DragonType, DragonEgg> eggs = new Dictionary<DragonType, DragonEgg>();

	public static DragonCommonLevelAssetManager Instance
	{
		get
		{
			return CommonLevelAssetManager.Instance as DragonCommonLevelAssetManager;
		}
	}

	public override void Initiate()
	{
		base.Initiate();
		DragonEgg[] foundEggs = FindObjectsOfType(typeof(DragonEgg)) as DragonEgg[];
		foreach (DragonEgg egg in foundEggs)
		{
			// When several eggs share a type, the one met last in the search replaces the earlier
			// ones.
			this.eggs[egg.Type] = egg;
		}
	}

	public DragonEgg GetNewEggInstance(DragonType eggType)
	{
		DragonEgg egg;
		if (this.eggs.TryGetValue(eggType, out egg))
		{
			egg = Instantiate(egg) as DragonEgg;
		}
		else
		{
			Debug.LogWarning("Missing egg of type " + eggType + " in scene.", this);
		}
		
		// For a missing type TryGetValue leaves egg null, so the caller gets null after the
		// warning.
		return egg;
	}
}
