/// <summary>
/// Kinds of status modifier for ground troops; its single member is MovementSpeedMultiplier.
/// </summary>
public enum GroundTroopStatusModifierType
{
	MovementSpeedMultiplier
}
