/*
 * Heals a dragon that enters its trigger while the orb is active and the dragon needs healing. It
 * then shows the inactive model and becomes active again after cooldownTimeInSeconds. Initialize
 * places the orb, sets the heal amount and activates it. Listeners on dragonHealingDelegate run
 * after each heal.
 */
using UnityEngine;
using System;

public class HealingOrb : MonoBehaviour
{
	public Action dragonHealingDelegate;

	[SerializeField] GameObject activeModel, inactiveModel;
	[SerializeField] float cooldownTimeInSeconds = 20;

	bool isActive;
	int healthAmount;

	public void Initialize(Vector3 position, int healthAmount) {
		this.healthAmount = healthAmount;
		transform.position = position;
		SetActiveState (true);
	}

	void SetActiveState(bool active) {
		isActive = active;
		activeModel.SetActive (active);
		inactiveModel.SetActive (!active);
	}

	void OnTriggerEnter(Collider collider) {
		if (isActive) {
			DragonAtEnemyKingdom dragon = collider.GetComponent<DragonAtEnemyKingdom> ();
			if (dragon != null && dragon.NeedsHealing) {
				HealDragon (dragon);
			}
		}
	}

	void HealDragon(DragonAtEnemyKingdom dragon) {
		dragon.RecoverHealth (healthAmount);
		SetActiveState (false);
		Invoke (Helpers.NameOf(new Action(EndCooldown)), cooldownTimeInSeconds);
		if (dragonHealingDelegate != null) {
			dragonHealingDelegate ();
		}
	}

	void EndCooldown () {
		SetActiveState (true);
	}
}
