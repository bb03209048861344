/// <summary>
/// Categories the shop can open on; the count of new products goes through every value.
/// </summary>
public enum ShopCategory
{
	Funds,
	ResourceBuildings
}
