/*
 * An arc projectile that treats SceneElementForReplay components on the colliders it touches as
 * hit candidates.
 */
using UnityEngine;

public class GoblinSiloProjectileForRelayElements : GoblinSiloProjectileBase
{
	protected override IAttackableElement GetNewTarget(Collider other)
	{
		return other.GetComponent<SceneElementForReplay>();
	}
}
