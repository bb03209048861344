/// <summary>
/// What a building operation is checked against: the resource the player holds and the one it
/// costs, and how many builders there are and how many are busy.
/// </summary>
public class BuildingOperationConditions
{
	public int playerResourceAmount;
	public int costResourceAmount;
	public int numberOfBuildingsUnderConstruction;
	public int numberOfBuilders;
}
