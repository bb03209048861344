/*
 * Base for a ground troop's abilities, driven by Update every frame. Initialize must run first: it
 * stores the parent troop and its data and hooks the animation events. Update turns changes in
 * being active (the parent's active ability is this one and the parent is alive) into OnActivated
 * and OnDeactivated. It turns changes in performing (active, target reached, target set) into
 * OnPerformAbilityStarted and OnPerformAbilityEnded. It then reselects an invalid target and
 * either steers path finding toward the target or stops it.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class GroundTroopAbility
{
	[SerializeField] protected TroopAbilitySettings abilitySettings;
	
	/// <summary>
	/// Edge-detection state: Update compares these with the current values, so each callback fires
	/// once per transition.
	/// </summary>
	private bool wasActiveOnLastCheck;
	private bool wasPerformingAbilityOnLastCheck;
	
	public AttackableElement CurrentTarget { get; private set; }
	
	protected TroopGeneralData GeneralData { get; private set; }
	protected TroopGeneralDataPerLevel DataPerLevel { get; private set; }
	
	public string AnimName { get { return abilitySettings.AbilityAnimName; } }
	
	protected IGroundTroopForAbilities Parent { get; private set; }
	
	protected abstract bool IsRangedAbility { get; }
	protected virtual float StoppingDistance { get { return Parent.PathFinding.OriginalStoppingDistance; } }
	
	protected virtual bool IsCurrentTargetValid { get { return CurrentTarget != null && ! CurrentTarget.IsDead; } }
	
	public virtual bool IsPerformingAbilityNow {
		get {
			return IsActive && Parent.PathFinding.HasReachedTarget && CurrentTarget != null;
		}
	}
	
	protected bool IsActive {
		get {
			return Parent.ActiveAbility == this && !Parent.IsDead;
		}
	}
	
	public void Initialize(IGroundTroopForAbilities parent, TroopGeneralData generalData, TroopGeneralDataPerLevel dataPerLevel, AnimEventPlayer animEvents)
	{
		Parent = parent;
		GeneralData = generalData;
		DataPerLevel = dataPerLevel;
		AddAnimEventCallbacks(animEvents);
		OnInitialized();
	}
	
	public virtual void Update()
	{
		// Activation is checked before targeting, so the target reset in OnActivated happens
		// before a new target is selected in the same frame.
		CheckActivations();
		CheckPerformAbilityChanges();
		
		TryUpdateCurrentTarget();
	}
	
	private void TryUpdateCurrentTarget()
	{
		if (IsActive) {
			if (!IsCurrentTargetValid) {
				CurrentTarget = SelectTarget();
			}
			UpdateNavAgentDestination();
		}
	}
	
	private void UpdateNavAgentDestination()
	{
		if (CurrentTarget != null) {
			Parent.PathFinding.GoTowardTarget(CurrentTarget);
		}
		else {
			Parent.PathFinding.Stop(false);
		}
		
	}
	
	private void CheckActivations()
	{
		if (IsActive) {
			if (!wasActiveOnLastCheck) {
				OnActivated();
				wasActiveOnLastCheck = true;
			}
		}
		else {
			if (wasActiveOnLastCheck) {
				OnDeactivated();
				wasActiveOnLastCheck = false;
			}
		}
	}
	
	private void CheckPerformAbilityChanges()
	{
		if (IsPerformingAbilityNow) {
			if (!wasPerformingAbilityOnLastCheck) {
				OnPerformAbilityStarted();
				wasPerformingAbilityOnLastCheck = true;
			}
		}
		else {
			if (wasPerformingAbilityOnLastCheck) {
				OnPerformAbilityEnded();
				wasPerformingAbilityOnLastCheck = false;
			}
		}
	}
	
	protected abstract AttackableElement SelectTarget();

	public void ResetCurrentTarget()
	{
		CurrentTarget = null;
	}

	protected virtual void AddAnimEventCallbacks(AnimEventPlayer animEvents) {}
	
	/// <summary>
	/// Applies this ability's stopping distance and clears the target, so TryUpdateCurrentTarget
	/// picks a fresh one in the same Update.
	/// </summary>
	protected virtual void OnActivated() 
	{
		Parent.PathFinding.StoppingDistance = StoppingDistance;
		CurrentTarget = null;
	}
	protected virtual void OnDeactivated() {}
	protected virtual void OnPerformAbilityStarted()
	{
		// Ranged abilities stop moving once they start performing, while melee ones keep being
		// sent toward the target.
		if (IsRangedAbility) {
			Parent.PathFinding.Stop(true);
		}
	}

	protected virtual void OnPerformAbilityEnded() { }

	protected virtual void OnInitialized() {}
}
