/*
 * An arc projectile that treats AttackableElement components on the colliders it touches as hit
 * candidates.
 */
using UnityEngine;

public class GoblinSiloProjectileForAttackableElements : GoblinSiloProjectileBase
{
	protected override IAttackableElement GetNewTarget(Collider other)
	{
		return other.GetComponent<AttackableElement>();
	}
}
