/*
 * Picks one of four effect prefabs by a building's footprint size in tiles and starts a timed
 * visual effect on that building. The running effects stay in a list until each one reports that
 * it has finished. AddPrefabsToResourcePool registers every prefab in the town's resource pool,
 * and Update must be called each frame to advance and prune the effects.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuildingVisualEffectBySizeInTiles {
	[SerializeField] GameObject prefab1x1, prefab2x2, prefab3x3, prefab4x4;

	List<TimedAttackableElementVisualEffect> instances = new List<TimedAttackableElementVisualEffect>();

	public void AddPrefabsToResourcePool (int quantityPerPrefab) {
		TownManager.Instance.ResourcePool.AddResource (prefab1x1, quantityPerPrefab);
		TownManager.Instance.ResourcePool.AddResource (prefab2x2, quantityPerPrefab);
		TownManager.Instance.ResourcePool.AddResource (prefab3x3, quantityPerPrefab);
		TownManager.Instance.ResourcePool.AddResource (prefab4x4, quantityPerPrefab);
	}

	/// <summary>
	/// Victims that are not AttackablePlacedElement get no effect.
	/// </summary>
	public void Spawn (AttackableElement victim, float duration) {
		AttackablePlacedElement building = victim as AttackablePlacedElement;
		if (building != null) {
			GameObject prefab = GetPrefab (building.BasicInfo.Size);
			TimedAttackableElementVisualEffect instance = new TimedAttackableElementVisualEffect (prefab, duration, victim);
			instances.Add (instance);
		}
	}

	GameObject GetPrefab (int buildingSize) {
		switch (buildingSize) {
			case 1: return prefab1x1;
			case 2: return prefab2x2;
			case 3: return prefab3x3;
			case 4: return prefab4x4;
			// A size outside 1–4 logs a warning and falls back to the 1x1 prefab; for example,
			// size 5 gets prefab1x1.
			default: 
				UnityEngine.Debug.LogWarning ("Unexpected building size: " + buildingSize);
				return prefab1x1;
		}
	}

	public void Update() {
		for(int i = 0; i < instances.Count; i++) {
			instances [i].Update ();
			if (instances [i].HasFinished) {
				// Stepping i back after RemoveAt keeps the element that shifted into slot i from
				// being skipped.
				instances.RemoveAt (i);
				i--;
			}
		}
	}
}
