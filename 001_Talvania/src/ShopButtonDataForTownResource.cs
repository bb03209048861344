/// <summary>
/// What the shop offers of one town resource: the amount, its price, and the share of the town's
/// capacity it fills (-1 for the offer that fills all free space).
/// </summary>
public class ShopButtonDataForTownResource
{
	public ResourceAmount offeredResource;
	public ResourceAmount cost;
	public float fillPercentage;
	public bool isFullFill;
}
