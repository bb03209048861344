/// <summary>
/// The kind of a dragon. The server sends it by name.
/// </summary>
public enum DragonSubtype
{
	Invalid = -1
}
