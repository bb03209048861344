/*
 * Stores manual-mode tuning: the automatic selection radius in tiles and the farthest attack
 * distance in world units. It also holds a larger tap selection radius and the minimum world
 * distance a tapped target must keep from the dragon.
 */
using UnityEngine;

public class DragonManualModeAttackSettings : ScriptableObject
{
	[SerializeField] int radiusOfRangeSphereInTiles = 3;
	[SerializeField] float maxAttackDistance = 27;

	[SerializeField] int radiusOfRangeSphereForTapInTiles = 5;
	[SerializeField] float minAttackDistanceForTap = 3;

	public int RadiusOfRangeSphereInTiles { get { return radiusOfRangeSphereInTiles; } }
    public float MaxAttackDistance { get { return maxAttackDistance; } }

	public int RadiusOfRangeSphereForTapInTiles { get { return radiusOfRangeSphereForTapInTiles; } }
	public float MinAttackDistanceForTap { get { return minAttackDistanceForTap; } }
}
