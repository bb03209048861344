/*
 * Moves a hurricane object toward a target and switches to the closest non-wall building when the
 * current target dies. It deals damage about once a second while within attackDistance. Initialize
 * must run first; it places the object on the first target and delays the first hit by half a
 * second. When no target remains, the object deactivates itself.
 */
using UnityEngine;

public class DarkriftHurricane : MonoBehaviour
{
	[SerializeField] float attackDistance = 1f;
	[SerializeField] float movementSpeed = 5f;

	int damagePerSecond;
	AttackableElement target;
	IDamageProducer attacker;

	Transform myTransform;
	float nextDamageTime;

	void Awake() {
		myTransform = transform;
	}

	public void Initialize(AttackableElement firstTarget, IDamageProducer attacker, int damagePerSecond) {
		this.target = firstTarget;
		this.attacker = attacker;
		this.damagePerSecond = damagePerSecond;

		transform.position = firstTarget.Position;
		nextDamageTime = Time.time + 0.5f;
	}

	void Update() {
		UpdateTarget ();
		if (target != null) {
			MoveTowardTarget ();
			TryInflictDamage ();
		} else {
			gameObject.SetActive (false);
		}
	}

	void UpdateTarget() {
		if (target == null || target.IsDead) {
			target = EnemyKingdomManager.Instance.Targets.GetClosestNonWallBuilding (myTransform.position);
		}
	}

	void MoveTowardTarget() {
		Vector3 unitaryDirection = target.Position - myTransform.position;
		float distance = unitaryDirection.magnitude;
		// The 0.01 threshold avoids dividing by a near-zero distance, and Min stops the step from
		// overshooting the target.
		if (distance > 0.01f) {
			float displacement = Mathf.Min (movementSpeed * Time.deltaTime, distance);
			unitaryDirection = unitaryDirection / distance;
			transform.position += unitaryDirection * displacement;
		}
	}

	void TryInflictDamage () {
		if (Time.time > nextDamageTime) {
			if (Vector3.SqrMagnitude (target.Position - myTransform.position) < attackDistance * attackDistance) {
				target.TakeDamage (damagePerSecond, attacker);
			}
			// The timer advances by exactly one second whether or not the target was in range.
			// After a long frame, ticks can fire on consecutive frames until the timer catches up.
			nextDamageTime++;
		}
	}
}
