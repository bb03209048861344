/*
 * Tracks buildings taking damage over time, together with their visual effects. AddVictim
 * registers a victim and spawns an effect sized to it. Update, called each frame with the current
 * damage and attacker, ticks every victim, drops those that have ended, and advances the effects.
 * Three effect instances per prefab are pooled for each available troop.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LatentDamageForBuildings {
	List<LatentDamageVictim> latentVictims = new List<LatentDamageVictim>();
	[SerializeField] BuildingVisualEffectBySizeInTiles visualEffectForBuildings;

	public void AddPrefabsToResourcePool(int availableQuantityOfThisTroop) {
		visualEffectForBuildings.AddPrefabsToResourcePool (3 * availableQuantityOfThisTroop);
	}

	public void AddVictim(LatentDamageVictim latentVictim) {
		latentVictims.Add (latentVictim);
		visualEffectForBuildings.Spawn (latentVictim.Victim, latentVictim.Duration);
	}

	public void Update(int damage, IDamageProducer attacker) {
		UpdateVictims (damage, attacker);
		visualEffectForBuildings.Update ();
	}

	void UpdateVictims(int damage, IDamageProducer attacker) {
		for (int i = 0; i < latentVictims.Count; i++) {
			latentVictims [i].Update (damage, attacker);
			if (latentVictims [i].HasEnded) {
				latentVictims.RemoveAt (i);
				i--;
			}
		}
	}
}
