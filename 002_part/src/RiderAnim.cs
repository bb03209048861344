/// <summary>
/// What the dragon is doing, which picks the rider's animation.
/// </summary>
public enum RiderAnim
{
	DragonIdle,
	DragonMoving,
	Firebreath,
	SpellActivation
}
