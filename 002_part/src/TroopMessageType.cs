/// <summary>
/// An enum with a single value, CRITICAL, whose underlying int value is 0.
/// </summary>
public enum TroopMessageType
{
	CRITICAL
}
