/*
 * Healer ability that picks a target in this order: a random troop in heal range that needs
 * healing, else the closest injured troop, else the closest healable one. Healing happens on the
 * animation's Healed event. The target is then cleared, so the next Update picks again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class HealTroopAbility : GroundTroopAbility 
{
	protected HealerTroopGeneralData HealerData { get { return (HealerTroopGeneralData) GeneralData; } }
	protected HealerTroopGeneralDataPerLevel HealerLevelData { get { return (HealerTroopGeneralDataPerLevel) DataPerLevel; } }
	
	protected override float StoppingDistance { get { return TownManager.Instance.ConvertTilesToWorldUnits(HealerData.HealRangeInTiles); } }
	
	protected override bool IsRangedAbility { get { return true; } }

	/// <summary>
	/// A healthy target from the last fallback stays valid for about one second through
	/// timeLeftToResetHealthyTarget, so the healer keeps heading toward it instead of reselecting
	/// on the next frame.
	/// </summary>
	protected override bool IsCurrentTargetValid { get { return base.IsCurrentTargetValid && (CurrentTarget.NeedsHealing || timeLeftToResetHealthyTarget > 0); } }
	
	public override bool IsPerformingAbilityNow {
			get {
				return base.IsPerformingAbilityNow && CurrentTarget.NeedsHealing;
			}
	}
	
	/// <summary>
	/// The sphere is centered 2 units above the troop and is used for both the range query and the
	/// gizmo.
	/// </summary>
	private Vector3 AreaOfEffectCenter { get { return Parent.Position + new Vector3(0, 2, 0); } }
	
	/// <summary>
	/// Seconds left. It starts at -1 and drops by deltaTime each Update, so it stays negative until
	/// the last fallback in SelectTarget sets it to 1.
	/// </summary>
	private float timeLeftToResetHealthyTarget = -1;
	
	protected override AttackableElement SelectTarget()
	{
		AttackableElement target = SelectTargetInRange();
		if (target != null) {
			return target;
		}
		
		target = EnemyTownManager.Instance.Targets.GetClosestInjuredTroop(Parent.Position);
		if (target != null) {
			return target;
		}
		
		target = EnemyTownManager.Instance.Targets.GetClosestHealableTroop(Parent.Position);
		if (target != null) {
			timeLeftToResetHealthyTarget = 1;
			return target;
		}
		
		return null;
	}

	private AttackableElement SelectTargetInRange ()
	{
		ITargetSelectorForTroops targetSelector = EnemyTownManager.Instance.Targets;
		
		List<AttackableElement> elementsInRange = targetSelector.GetElementsInSphere(Parent.Faction, AreaOfEffectCenter, HealerData.HealRangeInTiles);
		List<AttackableElement> healableElements = elementsInRange.FindAll(e => e.NeedsHealing);
		
		if (healableElements.Count > 0) {
			return healableElements[UnityEngine.Random.Range(0, healableElements.Count)];
		}
		return null;
	}

	private void TryHeal()
	{
		if (IsPerformingAbilityNow) {
			CurrentTarget.RecoverHealth(HealerLevelData.HealingPerCast);
			ResetCurrentTarget();
		}
	}
	
	protected override void AddAnimEventCallbacks(AnimEventPlayer animEvents)
	{
		base.AddAnimEventCallbacks(animEvents);
		animEvents.Healed += TryHeal;
	}

	public override void Update()
	{
		base.Update();
		timeLeftToResetHealthyTarget -= Time.deltaTime;
	}

	public void OnDrawGizmos()
	{
		float radius = TownManager.Instance.ConvertTilesToWorldUnits(HealerData.HealRangeInTiles);
		Gizmos.DrawWireSphere(AreaOfEffectCenter, radius);
	}
}
