/// <summary>
/// In which builds an input controller is used.
/// </summary>
public enum InputControllerAvailability
{
	OnBothBuilds,
	OnlyInDebug,
	OnlyInNonDebug
}
