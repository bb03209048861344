/*
 * Bomb placed at a building position that explodes once, after explosionDelayInSeconds. The
 * explosion spawns pooled particles and damages everything in a sphere of the given tile radius,
 * centered two units above the placement point. Initialize sets the damage, radius and attacker
 * and schedules the explosion, so the bomb only goes off after it is called.
 */
using UnityEngine;
using System;

public class NovaBomb : MonoBehaviour
{
	#region Editor properties
	[SerializeField] ParticleSystem explosionParticlePrefab;
	[SerializeField] float explosionDelayInSeconds = 5f;
	#endregion

	int damage;
	int explosionRadiusInTiles;
	IDamageProducer attacker;

	Vector3 ExplosionCenter {
		get { return transform.position + new Vector3 (0, 2, 0); }
	}

	public float ExplosionDelayInSeconds { get { return explosionDelayInSeconds; } }

    public void Initialize (Vector3 buildingPosition, int damage, int explosionRadiusInTiles, 
        IDamageProducer attacker) 
    {
		transform.position = buildingPosition;
		this.damage = damage;
		this.explosionRadiusInTiles = explosionRadiusInTiles;
		this.attacker = attacker;

		Invoke (Helpers.NameOf (new Action(Explode)), ExplosionDelayInSeconds);
    }

	void Explode () {
		TownManager.Instance.ResourcePool.SpawnParticles (explosionParticlePrefab, ExplosionCenter);
        EnemyKingdomManager.Instance.Targets.InflictDamageInSphere(damage, ExplosionCenter, 
            explosionRadiusInTiles, attacker);
    }

	public void AddPrefabsToResourcePool(int bombQuantity) {
		TownManager.Instance.ResourcePool.AddResource (explosionParticlePrefab, bombQuantity);
	}

	void OnDrawGizmos () {
		Gizmos.DrawWireSphere (ExplosionCenter, TownManager.Instance.ConvertTilesToWorldUnits (explosionRadiusInTiles));
	}
}
