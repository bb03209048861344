/// <summary>
/// What the shop shows for one building: its build cost and time, how many the player has and may
/// have, and the main building level it needs.
/// </summary>
public class ShopButtonDataForBuilding
{
	public int subtype;
	public int buildTimeInSeconds;
	public int alreadyBuiltQuantity;
	public int maxBuildableQuantity;
	public ResourceAmount cost;
	public int requiredMainBuildingLevel;
}
