/*
 * Deals damage once a second to one victim for a set duration, using an IntervalTimer whose first
 * tick comes after half a second. A duration of 3 gives three ticks. It ends early when the victim
 * dies. Subclasses can override AdjustDamage to change each tick's amount and DoDamage to change
 * how the damage is dealt.
 */
using UnityEngine;
using System;

[Serializable]
public class LatentDamageVictim {

	public LatentDamageVictim(AttackableElement victim, float duration) {
		Victim = victim;
		Duration = duration;

		effectPerSecond = new IntervalTimer (1, duration);
	}

	public bool HasEnded { get; private set; }
	public AttackableElement Victim { get; private set; }
	public float Duration { get; private set; }

	IntervalTimer effectPerSecond;

	public void Update(int damage, IDamageProducer attacker) {
		if (Victim.IsDead) {
			HasEnded = true;
		} else {
			UpdateEffectPerSecond (damage, attacker);
		}
	}

	void UpdateEffectPerSecond(int damage, IDamageProducer attacker) {
		bool endedThisFrame, activatedThisFrame;
		effectPerSecond.Update (out endedThisFrame, out activatedThisFrame);
		if (activatedThisFrame) {
			DoDamage (AdjustDamage (damage), attacker);
		}

		if (endedThisFrame) {
			HasEnded = true;
		}
	}

	protected virtual void DoDamage (int damage, IDamageProducer attacker) {
		Victim.TakeDamage (damage, attacker);
	}

	protected virtual int AdjustDamage (int damage) {
		return damage;
	}
}
