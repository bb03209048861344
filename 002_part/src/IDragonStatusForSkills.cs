using UnityEngine;

/// <summary>
/// The status of a dragon as the spells change and read it.
/// </summary>
public interface IDragonStatusForSkills
{
	void AddReceivedDamageReductionPct(int pct, float duration, ParticleSystem particlesPrefab);

	void AddModifier(DragonStatusModifierType type, float duration, ParticleSystem particlesPrefab);

	void AddModifier(DragonStatusModifierType type, float magnitude, float duration, ParticleSystem particlesPrefab);

	int AdjustProducedDamage(int damage);
}
