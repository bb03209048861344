/// <summary>
/// Offline or online; Offline is 0, so it is the default value.
/// </summary>
public enum ConnectionState
{
	Offline,
	Online
}
