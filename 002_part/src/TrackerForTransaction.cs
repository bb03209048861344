/// <summary>
/// Purchases paid with real money, for analytics.
/// </summary>
public class TrackerForTransaction
{
    private ITrackingAPI trackingApi;

    public TrackerForTransaction(ITrackingAPI trackingApi)
    {
        this.trackingApi = trackingApi;
    }

    /// <summary>
    /// Example: ("3", "USD", 4.99f) traces the business event of product 3 paid 4.99 dollars.
    /// </summary>
    public void TraceBusiness(string packageName, string currencyCode, float amount)
    {
        trackingApi.TraceBusiness(packageName, currencyCode, amount);
    }
}
