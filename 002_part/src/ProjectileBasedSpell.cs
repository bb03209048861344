/*
 * Spell that fires a pooled projectile from the dragon's mouth. It can be activated only when the
 * dragon has a current target, which is stored at activation. After the effect delay, it fires at
 * that target if it is still alive, or else at whatever the dragon targets then. The impact
 * handler unsubscribes itself and returns the projectile to the pool after
 * impactVisualEffectCooldown.
 */
using UnityEngine;

public abstract class ProjectileBasedSpell : DragonSpell
{
	#region Editor properties
	[SerializeField] Projectile projectilePrefab;
	[SerializeField] float impactVisualEffectCooldown = 2;
	#endregion

	AttackableElement targetWhenActivated;

	protected virtual int ProjectileCountForPool { get { return 1; } }

	public override bool CanBeActivatedNow { get { return base.CanBeActivatedNow && ParentDragon.CurrentTarget != null; } }

	public override void OnActivated()
	{
		base.OnActivated();
		// The target is stored even when base.OnActivated did nothing because of cooldown.
		targetWhenActivated = ParentDragon.CurrentTarget;
	}

	protected override void StartEffect()
	{
		base.StartEffect ();
		AttackableElement target = SelectTarget ();
		// The dragon's current target may be null by then, and in that case nothing is fired.
		if (target != null) {
			ShotProjectile (ParentDragon.MouthPosition, target);
		}
	}

	AttackableElement SelectTarget() {
		if (!targetWhenActivated.IsDead) {
			return targetWhenActivated;
		} else {
			return ParentDragon.CurrentTarget;
		}
	}

	protected void ShotProjectile(Vector3 startPos, AttackableElement target) {
		Projectile projectile = (Projectile)TownManager.Instance.ResourcePool.GetInstance (projectilePrefab);
		// The handler is subscribed for each shot and removed on impact, so a reused pooled
		// projectile does not call it twice.
		projectile.VictimImpacted += OnProjectileReachedTarget;

		DataForReceivingAttack targetData = target.GetDataForReceivingAttack (ParentDragon.DamageProducer);
		projectile.Shoot (startPos, target, targetData);
    }

	protected virtual void OnProjectileReachedTarget (Projectile projectile, IAttackableElement victim, DataForReceivingAttack targetData) {
		projectile.VictimImpacted -= OnProjectileReachedTarget;
		TownManager.Instance.ResourcePool.FreeInstance (projectilePrefab, projectile, impactVisualEffectCooldown);
	}

	public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop) {
		base.AddPrefabsToResourcePool (availableQuantityOfThisTroop);

		// For example, 2 projectiles per spell and 5 troops pool 10 projectiles, and the
		// projectile's own prefabs are also pooled for 10.
		int quantity = ProjectileCountForPool * availableQuantityOfThisTroop;
		TownManager.Instance.ResourcePool.AddResource (projectilePrefab, quantity);
		projectilePrefab.AddPrefabsToResourcePool (quantity);
	}
}
