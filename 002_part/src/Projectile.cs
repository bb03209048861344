/*
 * Moves a projectile in a straight line from a start point to its target's recorded impact
 * position. Shoot sets the victim and target data, places and aims the object and enables it.
 * Update then steps toward DestinationPoint at speed units per second. On arrival it spawns the
 * matching impact effect, stops its trail particles, disables itself and raises VictimImpacted,
 * leaving the damage to the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Projectile : MonoBehaviour 
{
	public Action<Projectile, IAttackableElement, DataForReceivingAttack> VictimImpacted;
	
	[SerializeField]
	private List<ProjectileImpactSpecialFX> impacts;

	[SerializeField]
	private ParticleSystem travelParticles;

	[SerializeField]
	private float speed;

    private IAttackableElement victim;
	private DataForReceivingAttack targetData;

    protected virtual Transform MyTransform { get; private set; }
    protected Vector3 DestinationPoint { get { return targetData.targetPositionForProjectiles; } }
    protected IAttackableElement Victim { get { return victim; } }

    protected virtual void Awake()
	{
		// Caches the transform once; Shoot and Update rely on it, so Awake must have run before
		// Shoot.
		MyTransform = transform;
	}

	public virtual void Shoot(Vector3 _startPos, IAttackableElement _victim, DataForReceivingAttack _targetData)
	{
        victim = _victim;
		targetData = _targetData;
		MyTransform.position = _startPos;
		MyTransform.LookAt( DestinationPoint );		
		
		if(travelParticles != null)
		{
			travelParticles.Play();	
		}
		
		// Enabling the component is what starts the Update-driven movement; OnReachedDestination
		// turns it off again.
		enabled = true;
	}
	
	protected void SpawnImpactEffects()
	{
        // Only the first impact entry whose type matches the target's impact type is used; with no
        // match, no effect spawns.
        ProjectileImpactSpecialFX specialFXData = impacts.Find((ProjectileImpactSpecialFX i) => i.ImpactType == targetData.impactType);

        if (specialFXData != null)
        {
            specialFXData.Spawn(DestinationPoint, MyTransform.position);
        }
	}
	protected virtual void Move(float distToEndPos, float deltaMoveSize)
	{
		// Dividing by the remaining distance gives a unit direction, so each step is exactly
		// deltaMoveSize long.
		Vector3 deltaPos = ( DestinationPoint - MyTransform.position ) / distToEndPos;
		MyTransform.position += deltaPos * deltaMoveSize;
	}

	protected virtual void Update() 
	{
		float distToEndPos = Vector3.Distance (MyTransform.position, DestinationPoint);
		float deltaMoveSize = speed * Time.deltaTime;

		// For example, speed 20 and a 0.05 s frame give a 1-unit step. With 0.8 units left, the
		// projectile counts as arrived without moving onto the exact point.
		if(HasReachedDestination(distToEndPos,deltaMoveSize))
		{
			OnReachedDestination();
		}
		else
		{
			Move(distToEndPos, deltaMoveSize);
		}
	}

	protected virtual void OnReachedDestination()
	{
		SpawnImpactEffects();

		if(travelParticles != null)
		{
			travelParticles.Stop();
		}

		// Disabling before the event lets a listener call Shoot again without the flag being
		// cleared afterwards.
		enabled = false;

		if(VictimImpacted != null)
		{
			VictimImpacted(this, victim, targetData);
		}
	}
	
	private bool HasReachedDestination( float distToEndPos, float deltaMoveSize)
	{
		return deltaMoveSize > distToEndPos;
	}
	
	public void AddPrefabsToResourcePool(int availableQuantityOfThisProjectile)
	{
		// Registers each impact prefab in the pool with the given quantity.
		foreach(ProjectileImpactSpecialFX impactSpecialFX in impacts)
		{
			impactSpecialFX.AddToResourcePool(availableQuantityOfThisProjectile);
		}
	}
}
