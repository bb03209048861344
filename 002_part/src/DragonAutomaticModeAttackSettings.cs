/*
 * Holds editor-tuned values for a dragon's automatic attack mode: the delay between attacks, a
 * 60–95 extreme range for firebreath selection probability, and an attack range in tiles.
 */
using UnityEngine;

public class DragonAutomaticModeAttackSettings : ScriptableObject
{
	[SerializeField] float cooldownBetweenAttacks = 2f;
	[SerializeField] IntRange firebreathSelectionProbabilityExtremes = new IntRange(
		60,
		95
	);
	[SerializeField] int rangeInTiles = 4;

	public float CooldownBetweenAttacks { get { return cooldownBetweenAttacks; } }
	public IntRange FirebreathSelectionProbabilityExtremes { get {return firebreathSelectionProbabilityExtremes; } }
    public int RangeInTiles { get { return rangeInTiles; } }
}
