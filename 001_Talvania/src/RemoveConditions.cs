/// <summary>
/// Checks for removing an obstacle: a free builder and enough resources.
/// </summary>
public class RemoveConditions : BuildingOperationConditions
{
}
