/*
 * Holds a dragon's firebreath and spell skills and lets at most one of them be active. Initialize
 * must run first: it instantiates firebreath from its prefab under the given transform and
 * initializes both skills with the dragon. Activating by type goes through GetSkill, deactivates
 * any current skill, calls OnActivated and raises SkillActivated. Deactivating clears the active
 * skill before calling OnDeactivated.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonSkills : IDragonSkillsForHUD, IDragonSkillsForGameplay
{
	public Action SkillActivated;

	[SerializeField] private FireBreathSkill firebreathPrefab;
	[SerializeField] private DragonSpell spell;
	
	[SerializeField] private string spellAnimName;
	[SerializeField] private AudioClip skillActivationSound;
	[SerializeField] private SkillSettings settings;

	/// <summary>
	/// Null when no skill is active; only InternalActivateSkill sets it, and DeactivateSkill clears
	/// it.
	/// </summary>
	private DragonSkill activeSkill;
	
	public string FirebreathAnimName { get { return settings.FirebreathAnimName; } }
	public string SpellAnimName { get { return settings.SpellAnimName; } }
	public AudioClip ActivationSound { get { return skillActivationSound; } }

	public FireBreathSkill Firebreath { get; private set; }
	public DragonSpell Spell { get { return spell; } }
	
	public float FirebreathOverheatPct { get { return Firebreath.OverHeatPct; } }
	
	public ICooldownInfo FirebreathCooldownInfo { get { return Firebreath; } }
	public ICooldownInfo SpellCooldownInfo { get { return Spell; } }

	public bool HasActiveSkill { get { return activeSkill != null; } }

	public Vector3 MouthOffset { get { return settings.MouthOffset; } }
	
	public void Initialize(Transform parentTransform, IDragonForSkill parentDragon)
	{
		InstantiateFirebreath(parentTransform);
		
		Firebreath.Initialize(parentDragon);
		Spell.Initialize(parentDragon);
	}

	private void InstantiateFirebreath(Transform parentTransform)
	{
		Firebreath = (FireBreathSkill)UnityEngine.Object.Instantiate(firebreathPrefab);
		Firebreath.transform.parent = parentTransform;
		Firebreath.transform.localPosition = Vector3.zero;
	}
	
	public void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
	{
		Spell.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
	}
	
	private DragonSkill GetSkill(DragonSkillType type)
	{
		switch (type) {
			case DragonSkillType.Firebreath :
				return Firebreath;
			case DragonSkillType.Spell :
				return Spell;
			case DragonSkillType.None :
					// None maps to null, so IsSkillActive(None) is true exactly when no skill is
					// active.
					return null;
			default :
				Debug.LogWarning("unrecognized skill type: " + type);
				return null;
		}
		
	}
	
	public bool IsSkillActive(DragonSkill skill)
	{
		return skill == activeSkill;
	}
	
	public bool IsSkillActive(DragonSkillType skillType)
	{
		return IsSkillActive(GetSkill(skillType));
	}
	
	public void ActivateSkill(DragonSkillType skillType)
	{
		// A new skill can replace the current one only if the current one is cancellable;
		// activating the skill that is already active does nothing.
		if (!HasActiveSkill || activeSkill.IsCancellable) {
			
			DragonSkill skill = GetSkill(skillType); 
			if (activeSkill != skill && skill.CanBeActivatedNow) {
				InternalActivateSkill(skill);
			}
		}
	}
	
	private void InternalActivateSkill(DragonSkill skill)
	{
		if (activeSkill != null) {
			DeactivateSkill(activeSkill);
		}
		
		activeSkill = skill;
		skill.OnActivated();
		
		if (SkillActivated != null) {
			SkillActivated();
		}
	}	

	public void DeactivateSkill(DragonSkillType skillType)
	{
		DeactivateSkill(GetSkill(skillType));
	}
	
	public void DeactivateSkill(DragonSkill skill)
	{
		// Ignored unless the given skill is the active one, so deactivating an inactive skill or
		// null has no effect.
		if (activeSkill == skill) {
			activeSkill = null;
			skill.OnDeactivated();
		}
	}
	
	public void DeactivateActiveSkill() 
	{
		if (activeSkill != null) {
			DeactivateSkill(activeSkill);
		}
	}

	/// <summary>
	/// Both skills are notified of the death before the active one is deactivated.
	/// </summary>
	public virtual void OnParentDead()
	{
		Firebreath.OnParentDead();
		Spell.OnParentDead();
		
		DeactivateActiveSkill();
	}
	
	public void CancelSpellCooldown()
	{
		Spell.CancelCooldown();
	}
}
