/*
 * Shared target state for the dragon attack modes: the current target and whether it was picked
 * manually. UpdateTarget keeps a manual pick until it is null or dead and then clears it;
 * otherwise the subclass's automatic update runs. GetBestTarget asks the enemy kingdom's target
 * list for the closest rival in an area, using the parent's preferred subtype when one is set and
 * its preferred building list otherwise. Initialize must set the parent before GetBestTarget is
 * used.
 */
using UnityEngine;

public abstract class DragonAttackModeBase
{
	private AttackableElement currentTarget;
	protected bool hasManuallySelectedTarget = false;

	// ************* PROPERTIES ************* //

	protected DragonAtEnemyKingdom Parent { get; private set; }

	public virtual AttackableElement CurrentTarget
	{
		get
		{
			return currentTarget;
		}
		protected set
		{
			currentTarget = value;
		}
	}

	public virtual bool IsCurrentTargetValid
	{
		// A missing or dead target counts as invalid.
		get { return CurrentTarget != null && !CurrentTarget.IsDead; }
	}

	// ************* METHODS ************* //

	public virtual void Initialize(DragonAtEnemyKingdom parent)
	{
		Parent = parent;
	}

	public virtual void UpdateTarget()
	{
		if (hasManuallySelectedTarget)
		{
			UpdateManuallySelectedTarget();
		}
		else
		{
			UpdateAutomaticTarget();
		}
	}

	private void UpdateManuallySelectedTarget()
	{
        if(!IsCurrentTargetValid)
        {
            ResetTarget();
        }
	}

	protected abstract void UpdateAutomaticTarget();

	public void SetTarget(AttackableElement target, bool wasManuallySelected)
	{
		// A null target is stored as is; the manual flag is set either way.
		hasManuallySelectedTarget = wasManuallySelected;
		CurrentTarget = target;
	}

	public virtual void ResetTarget()
	{
		// Resetting always drops the manual flag, even when no target was held.
		hasManuallySelectedTarget = false;
		if (CurrentTarget != null)
		{
			CurrentTarget = null;
		}
	}

	protected AttackableElement GetBestTarget(Vector3 center, int radius)
	{
		ITargetSelectorForTroops targetSelector = EnemyKingdomManager.Instance.Targets;

		Faction rivalFaction = Parent.RivalFaction;

		// A set preferred subtype takes priority over the preferred building list.
		if (Parent.PreferredBuildingSubtypeToTarget != BuildingSubtype.Invalid)
		{
			return targetSelector.GetClosestTargetInArea(rivalFaction, (int)Parent.PreferredBuildingSubtypeToTarget, center, radius);
		}

		return targetSelector.GetClosestTargetInArea(rivalFaction,
													 Parent.PreferredBuildingsToTarget,
													 center,
													 radius);
	}

	protected bool IsWall(AttackableElement target)
	{
		// Wall detection relies on the building type of the element.
		return AttackableElementTypeUtils.IsElementOfBuildingType(target, BuildingType.Wall);
	}
}
