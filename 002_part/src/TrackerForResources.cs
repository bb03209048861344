/// <summary>
/// Resource events for analytics. Event names are colon-separated paths: "Resources:Earned:",
/// "Resources:Spent:" or "Resources:Lost:", then the resource and where it came from.
/// </summary>
public class TrackerForResources
{
    private const string EARNED = "Resources:Earned:";
    private const string SPENT = "Resources:Spent:";
    private const string LOST = "Resources:Lost:";

    private ITrackingAPI trackingApi;

    public TrackerForResources(ITrackingAPI trackingApi)
    {
        this.trackingApi = trackingApi;
    }

    /// <summary>
    /// Example: ("Wood", 100, "PVPWon") gives "Resources:Earned:Wood:Raid:PVPWon" with value 100.
    /// </summary>
    public void RaidResourcesEarned(string resourceName, float amount, string raidType)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Raid:" + raidType, amount);
    }

    public void OnRaidOpponentChanged(string resourceName, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":Raid:Skip", amount);
    }

    public void Chest(string resourceName, int level, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Chest:Level" + level, amount);
    }

    public void RaidLost(float honorLost)
    {
        trackingApi.TraceEvent(LOST + "Honor:Raid:PVPLost", honorLost);
    }
}
