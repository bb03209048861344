/*
 * Drives a town villager that wanders through RandomWalkerForTown, jumping across nav links, and
 * picks its animation from the path-finding speed. Each Update runs the walker, then checks
 * whether the enemy town asks villagers to hide. The first time it does, the villager runs to the
 * castle entrance with new wander destinations switched off, and it destroys itself once it has
 * reached the target.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class DragonVillager : Villager {

	[SerializeField] RandomWalkerForTown walker;
	[SerializeField] string walkAnimName;
	[SerializeField] string idleAnimName;
	[SerializeField] string runAnimName;
	[SerializeField] float runSpeed = 12f;
	[SerializeField] Renderer shadowRenderer;

	Animation myAnimation;
	bool isRunningToHide = false;



	void Awake() {
		InitializeWalker();
		myAnimation = GetComponentInChildren(typeof(Animation)) as Animation;
		AdjustForGraphicQuality();
	}

	private void InitializeWalker() {
		// All villagers are parented under one shared "Villagers" object, which the first villager
		// creates if none exists.
		GameObject villageEntityContainer = GameObject.Find("Villagers");
		if(villageEntityContainer == null) {
			villageEntityContainer = new GameObject("Villagers");
		}
		
		walker.Initialize(transform, villageEntityContainer.transform, GetComponent<NavMeshAgent>(), new NavMeshLinkTraversalByJumping());
	}

	private void AdjustForGraphicQuality() {
		shadowRenderer.enabled = Locator.DeviceInfo.IsGraphicQualityHigh;
	}

	void Update() {
		walker.Update();
		UpdateMovement();
		UpdateAnimation();
	}

	private void UpdateMovement() {
		if(EnemyTownManager.Instance != null && EnemyTownManager.Instance.ShouldVillagersRunToHide) {
			if(!isRunningToHide) {
				StartRunningToHide();
			}
		}
		
		if(isRunningToHide) {
			UpdateWhileRunningToHide();
		}
	}

	private void UpdateAnimation() {
		// Speeds above 0.2 play the run or walk clip, depending on whether the villager is hiding;
		// anything slower plays idle.
		if(walker.PathFinding.CurrentSpeed > 0.2f) {
			if(isRunningToHide) {
				myAnimation.CrossFade(runAnimName);
			} else {
				myAnimation.CrossFade(walkAnimName);
			}
			
		} else {
			myAnimation.CrossFade(idleAnimName);
		}
	}

	private void UpdateWhileRunningToHide() {
		if(walker.PathFinding.HasReachedTarget) {
			Destroy(this.gameObject);
		}
	}

	private void StartRunningToHide() {
		var castle = EnemyTownManager.Instance.MainBuilding as AttackableCastle;
		SetupPathFindingForRunningToHide(castle.CastleEntrancePosition);
		isRunningToHide = true;
		// Switching off new destinations keeps the walker from replacing the hide target.
		walker.CanCalculateNewDestination = false;
	}

	private void SetupPathFindingForRunningToHide(Vector3 hidePos) {
		walker.PathFinding.NavAgent.avoidancePriority = 100;
		// The agent stops 1.5 units short of the entrance.
		walker.PathFinding.NavAgent.stoppingDistance = 1.5f;
		walker.PathFinding.SetBaseSpeed(runSpeed);
		walker.PathFinding.GoTowardTarget(hidePos);
	}

	void OnDrawGizmos() {
		walker.OnDrawGizmos();
	}
}
