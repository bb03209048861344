/*
 * When firebreath is active as a skill activates, any pending spell bonus moves onto firebreath's
 * next damage and the spell is told it was applied.
 */
using UnityEngine;

public class BloodclawAtEnemyKingdom : DragonAtEnemyKingdom
{
	protected override void OnSkillActivated()
	{
		base.OnSkillActivated();
		
		if (Skills.IsSkillActive(DragonSkillType.Firebreath)) {
			
			BloodclawSpell spell = (BloodclawSpell)Skills.Spell;
			
			if (spell.IsWaitingToApplyBonus)
			{
				Skills.Firebreath.IncreaseDamageAmountOfNextDamage(spell.Bonus);
				spell.OnBonusApplied();
			}
		}

	}
}
