/// <summary>
/// The kind of an obstacle. The server sends it by name.
/// </summary>
public enum ObstacleSubtype
{
	Undefined = -1,
	TrapAvatar = 0,
	Rock = 1
}
