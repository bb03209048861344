/// <summary>
/// Enumeration with one member, Default, which is also its zero default value.
/// </summary>
public enum PositionOfMessage
{
	Default
}
