/*
 * Flies a projectile in an arc. Shoot sets a waypoint between the start and the destination,
 * raised to height 60, and Move steers to that waypoint and then to the destination. Touching any
 * element of the victim's faction, as found by the subclass, ends the flight early.
 */
using UnityEngine;

public abstract class GoblinSiloProjectileBase : Projectile
{
	private Vector3 endPosCurve;

	private void OnTriggerEnter(Collider other)
	{
		IAttackableElement newTarget = GetNewTarget(other);
		if (newTarget != null && newTarget.Faction == Victim.Faction)
		{
			OnReachedDestination();
		}
	}

	public override void Shoot(Vector3 _startPos, IAttackableElement _victim, DataForReceivingAttack _targetData)
	{
		base.Shoot(_startPos, _victim, _targetData);
		SetCurve(_startPos);
	}

	private void SetCurve(Vector3 startPos)
	{
		endPosCurve = Vector3.Slerp(startPos, DestinationPoint, 0.5f);
		endPosCurve.y = 60f;
	}

	protected override void Move(float distToEndPos, float deltaMoveSize)
	{
		float distToCurvePoint = Vector3.Distance(MyTransform.position, endPosCurve);
		// Once the waypoint is within one step, the projectile retargets to the destination; a
		// height of exactly 60 marks the first leg.
		if (distToCurvePoint < deltaMoveSize && endPosCurve.y == 60f)
		{
			endPosCurve = DestinationPoint;
			distToCurvePoint = Vector3.Distance(MyTransform.position, endPosCurve);
		}
		MyTransform.position += (endPosCurve - MyTransform.position) / distToCurvePoint * deltaMoveSize;
		MyTransform.LookAt(endPosCurve);
	}

	protected abstract IAttackableElement GetNewTarget(Collider other);
}
