/*
 * Base for ground troop attacks. Damage is dealt when the animation raises its DidDamage event.
 * The wall currently blocking the path is hit first, otherwise the selected target, and then
 * Attacked is raised. Targets come from the enemy town's selector, chosen by the preferred
 * building type.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class AttackTroopAbility : GroundTroopAbility
{
	public Action<AttackableElement> Attacked;
	
	protected AttackerTroopGeneralDataPerLevel AttackerLevelData { get { return (AttackerTroopGeneralDataPerLevel)DataPerLevel; } }
	
	public override bool IsPerformingAbilityNow
	{
		get {
			if (base.IsPerformingAbilityNow) {
				return true;
			}
			// A blocking wall counts as performing even when the base conditions (target reached
			// and a target set) don't hold.
			return IsActive && Parent.PathFinding.CurrentBlockingWall != null;
		}
	}
	
	protected override AttackableElement SelectTarget()
	{
		BuildingType type = GeneralData.PreferredTargetBuilding;
		return EnemyTownManager.Instance.Targets.GetTargetBuildingForTroop(type, Parent.Position, false);
	}
	
	private void TryInflictDamage()
	{
		if (IsPerformingAbilityNow) {
			if (Parent.PathFinding.CurrentBlockingWall != null) {
				InflictDamage(Parent.PathFinding.CurrentBlockingWall);
			}
			else if (CurrentTarget != null) {
				InflictDamage(CurrentTarget);
			}
		}
	}
	
	private void InflictDamage(AttackableElement target)
	{
		int damagePerAttack = CalculateProducedDamage(target);
		target.TakeDamage(damagePerAttack, Parent.DamageProducer);
		
		if (Attacked != null) {
			Attacked(target);
		}
	}
	
	/// <summary>
	/// Subclasses override this to add bonuses; the base applies the rider perk change to the
	/// per-level damage.
	/// </summary>
	public virtual int CalculateProducedDamage(AttackableElement target)
	{
		return RiderPerks.Instance.ApplyTroopDamageChange(AttackerLevelData.DamagePerAttack);
	}
	
	protected override void AddAnimEventCallbacks(AnimEventPlayer animEvents)
	{
		base.AddAnimEventCallbacks(animEvents);
		animEvents.DidDamage += TryInflictDamage;
	}
}
