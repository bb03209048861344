/// <summary>
/// In-app purchases. Purchases go to the device's store, which tells the buyer the answer through
/// IAPPlatform's events.
/// </summary>
public class IAPManager
{
    private static IAPManager instance;

    private IAPManager()
    {
        IAPPlatform = new IAPPlatform();
    }

    public static IAPManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new IAPManager();
            }
            return instance;
        }
    }

    public IAPPlatform IAPPlatform { get; private set; }

    public bool AreProductsLoaded
    {
        get { return IAPPlatform.AreProductsLoaded; }
    }

    /// <summary>
    /// True when the purchase went to the store.
    /// </summary>
    public bool PurchaseProduct(IAPProductID productId)
    {
        IAPPlatform.Purchase(productId);
        return true;
    }

    /// <summary>
    /// Marks a paid product as delivered.
    /// </summary>
    public void ConsumeProduct(IAPProductID productId)
    {
        IAPPlatform.ConsumeProduct(productId);
    }
}
