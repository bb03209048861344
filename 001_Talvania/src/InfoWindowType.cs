/// <summary>
/// Picks between the Info and Upgrade kinds of information window.
/// </summary>
public enum InfoWindowType
{
	Info,
	Upgrade
}
