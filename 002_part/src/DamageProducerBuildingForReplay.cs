/*
 * Empty abstract layer between armed replay buildings and their concrete damage-producing
 * subclasses.
 */
using UnityEngine;

public abstract class DamageProducerBuildingForReplay : ArmedDefensiveBuildingForReplay
{
}
