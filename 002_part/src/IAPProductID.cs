/// <summary>
/// The store's products, by their number in the store's product list.
/// </summary>
public enum IAPProductID
{
}
