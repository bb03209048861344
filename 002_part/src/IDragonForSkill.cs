using UnityEngine;

/// <summary>
/// The dragon that a skill belongs to, or that a spell affects, as the skills see it.
/// </summary>
public interface IDragonForSkill
{
	int Health { get; }

	Faction RivalFaction { get; }

	float ReceivedDamageMultiplier { get; }

	Vector3 CenterPosition { get; }

	Vector3 MouthPosition { get; }

	Vector3 Forward { get; }

	AttackableElement CurrentTarget { get; }

	IDamageProducer DamageProducer { get; }

	DragonSpellGeneralData SpellData { get; }

	int SpellAreaOfEffectInTiles { get; }

	int FireBreathDamagePerSecond { get; }

	IDragonStatusForSkills StatusForSkills { get; }

	IDragonSkillsForGameplay SkillsForGameplay { get; }

	void TakeDamage(int damage, IDamageProducer attacker);

	void RecoverHealth(int amount);

	void PlaySound(AudioClip sound);
}
