/// <summary>
/// The size of the sphere cast used to pick what a touch hit, from small to extra big.
/// </summary>
public enum SphereCastRadius
{
	XSMALL,
	BIG,
	EXTRA_BIG
}
