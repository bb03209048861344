/*
 * Raid step that steers the selected dragon toward a building of one subtype. On start it gathers
 * the CPU elements of that subtype, walls excluded. Each frame, until a target is locked, it
 * searches for one within radiusToLockTarget of the dragon's floor position. Once locked, the
 * simulated joystick is activated and drives the dragon toward the target. One second after the
 * joystick reports arrival the step ends, and EndStep switches the joystick off.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialStepDragonMove2 : TutorialStep
{
	[SerializeField]
	private BuildingSubtype desiredTargetSubtype = BuildingSubtype.IronDepot;
	
	[SerializeField]
	private float radiusToLockTarget = 21f;
	
	[SerializeField]
	private SimulatedJoystick simulatedJoystick = new SimulatedJoystick();

	/// <summary>
	/// Filled in StartStep and only read afterwards by TryFindTargetInRadius.
	/// </summary>
	List<AttackableElement> allBuildingOfDesiredSubtype;
	AttackableElement target;

	/// <summary>
	/// Keeps the delayed EndStep from being scheduled more than once, since HasReachedTarget stays
	/// true on later frames.
	/// </summary>
	bool hasReachedTarget;

	#region Aux Properties and events
		private DragonAtEnemyKingdom SelectedDragon
		{
			get {
				return EnemyKingdomManager.Instance.SelectedDragon;
			}
		}
	#endregion

	public override void StartStep (System.Action EndCallback)
	{
		base.StartStep (EndCallback);
		
		uiTutorialStept.SetStep(stepName, sequence);

		FindAllBuildingsOfDesiredSubtype();

	}


	void FindAllBuildingsOfDesiredSubtype(){
		ITargetSelectorForTroops targetSelectorForTroops = EnemyKingdomManager.Instance.Targets;
		// EnemyKingdomManager.Targets must be an AttackableElementsInTown for this cast to give a
		// list.
		List<AttackableElement> listOfElementsToAttack = (targetSelectorForTroops as AttackableElementsInTown).CpuElementsExceptWalls;
		allBuildingOfDesiredSubtype = listOfElementsToAttack.FindAll( 
			(AttackableElement e) => {
				return AttackableElementTypeUtils.IsElementOfBuildingSubtype(e, (int) desiredTargetSubtype);
			});
	}

	void Update(){

		// Once found, the target is kept for the rest of the step.
		if (target == null) {
			target = TryFindTargetInRadius();
		}

		if( !simulatedJoystick.IsActive && target != null) {
			simulatedJoystick.IsActive = true;
		}

		if ( simulatedJoystick.IsActive ) {
			UpdateMovement ();
		}
	}


	AttackableElement TryFindTargetInRadius(){

		// Returns the first building in list order that is inside the radius, not the nearest one.
		// With buildings at 15 and 10 units, the one listed first wins.
		foreach(AttackableElement e in allBuildingOfDesiredSubtype){

			float distance = Vector3.Distance( e.Position , SelectedDragon.FloorPosition );

			// The comparison is strict, so a building exactly 21 units away is not locked with the
			// default radius.
			if (distance < radiusToLockTarget) {
				return e;
			}
		}

		return null;
	}

	void UpdateMovement(){

		if( !simulatedJoystick.HasReachedTarget ) {
			simulatedJoystick.UpdateMovementTo( target.Position );
		}
		// The one-second delay leaves the dragon at the target briefly before the step hands off.
		if( simulatedJoystick.HasReachedTarget && !hasReachedTarget ) {
			hasReachedTarget = true;
			Invoke( Helpers.NameOf( EndStep ), 1.0f );
		}
	}


	protected override void EndStep ()
	{
		// Deactivating the joystick first stops Update from moving the dragon any further.
		simulatedJoystick.IsActive = false;
		base.EndStep ();
	}
}
