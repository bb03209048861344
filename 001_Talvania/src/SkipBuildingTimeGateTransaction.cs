/// <summary>
/// Base transaction that attaches a time component, then the element id.
/// </summary>
public abstract class SkipBuildingTimeGateTransaction : Transaction
{
	// Constructor
	public SkipBuildingTimeGateTransaction(string elementId)
	{
		AddComponent(new TimeComponent());
		AddComponent(new ElementComponent(elementId));
	}
}
