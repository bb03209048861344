/// <summary>
/// How an attack reaches its target. Direct is the default of new attack data.
/// </summary>
public enum ImpactType
{
	Direct,
	Indirect,
	Shield,
	SPLASH,

	SHIELD = Shield
}
