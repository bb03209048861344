using System;

/// <summary>
/// One product of the device's store, as the store's product list gives it: the product's number
/// in the game, its id in the store and its price.
/// </summary>
[Serializable]
public class IAPProduct
{
    public IAPProductID productIdentifier;
    public string storeProductIdentifier;
    public float price;
    public string currencySymbol;
    public string formattedPrice;
}
