/*
 * Describes one impact effect for an ImpactType: particles spawned from the town's resource pool,
 * an optional sound and an optional camera shake. Projectile picks an entry by type and calls
 * Spawn at its destination.
 */
using System;
using UnityEngine;

[Serializable]
public class ProjectileImpactSpecialFX 
{
	[SerializeField]
	private ImpactType typeImpact;

	[SerializeField]
	private ParticleSystem impactParticlePrefab;

	[SerializeField]
	private AudioClip impactSound;

	[SerializeField]
	private bool shakeCameraOnImpact;

    [SerializeField]
    private float verticalOffsetFromImpactPoint;

    [SerializeField]
    private bool orientateImpactEffect = true;

    [SerializeField]
    private float shakeCamaraDuration = 0.75f;

	public ImpactType ImpactType { get { return typeImpact; } }
	
	public void Spawn(Vector3 impactPoint, Vector3 originPosition)
	{
		if(impactParticlePrefab != null)
		{
			// The offset changes only the height. Vector3 is a struct passed by value, so the
			// caller's vector is unchanged.
			impactPoint.y += verticalOffsetFromImpactPoint;
			ParticleSystem impactParticles = TownManager.Instance.ResourcePool.SpawnParticles(impactParticlePrefab, impactPoint);

            if (orientateImpactEffect)
            {
                // Turns the effect toward the point the projectile came from.
                impactParticles.transform.LookAt(originPosition);
            }

			// The sound plays through the spawned particles' audio source, so without a prefab
			// there is no sound either.
			if(impactSound != null)
			{
                MainConfigBase.Instance.PlayOneShotAudioClip(impactParticles.audio, impactSound);
			}
		}

		// The shake does not depend on the prefab and is skipped when no camera controller
		// instance exists.
		if(shakeCameraOnImpact == true && EnemyKingdomCameraBehavioursController.Instance != null)
		{
            EnemyKingdomCameraBehavioursController.Instance.Shake(shakeCamaraDuration);
		}
	}
	
	public void AddToResourcePool (int availableQuantityOfThisProjectile)
	{
		if(impactParticlePrefab != null)
		{
			TownManager.Instance.ResourcePool.AddResource(impactParticlePrefab, availableQuantityOfThisProjectile);
		}
	}
}
