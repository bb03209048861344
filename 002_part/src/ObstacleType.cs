/// <summary>
/// Enumeration with one member, Undefined, which is also its zero default value.
/// </summary>
public enum ObstacleType
{
	Undefined
}
