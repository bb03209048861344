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

    /// <summary>
    /// Example: ("Amber", "Package2", 500) gives "Resources:Earned:Amber:Buy:Package2" with value 500.
    /// </summary>
    public void EarnedBuyAmber(string resourceName, string packageName, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Buy:" + packageName, amount);
    }

    public void AchievementClaimed(string resourceName, string achievementIdentifier, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Achievement:" + achievementIdentifier, amount);
    }

    public void QuestClaimed(string resourceName, string questIdentifier, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Quest:" + questIdentifier, amount);
    }

    public void DailyMissionClaimed(string resourceName, string missionIdentifier, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":DailyMission:" + missionIdentifier, amount);
    }

    /// <summary>
    /// Example: ("Essence", "Rare", 300) gives "Resources:Spent:Essence:Breed:Rare" with value 300.
    /// </summary>
    public void BreedEssences(string resourceName, string quality, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":Breed:" + quality, amount);
    }

    /// <summary>
    /// Example: ("Amber", "Epic", 20) gives "Resources:Spent:Amber:Hatch:Epic" with value 20.
    /// </summary>
    public void EggHatch(string resourceName, string eggType, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":Hatch:" + eggType, amount);
    }

    /// <summary>
    /// Example: ("Lumber", 250) gives "Resources:Earned:Lumber:Collected" with value 250.
    /// </summary>
    public void Collected(string resourceName, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Collected", amount);
    }

    /// <summary>
    /// Example: ("Amber", 20) gives "Resources:Spent:Amber:Shop:Fill" with value 20.
    /// </summary>
    public void SpentResourcePerFillOnShop(string resourceName, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":Shop:Fill", amount);
    }

    public void FillResourceByShop(string resourceName, float amount)
    {
        trackingApi.TraceEvent(EARNED + resourceName + ":Shop:Fill", amount);
    }

    /// <summary>
    /// Example: ("Lumber", "Goblin", 50) gives "Resources:Spent:Lumber:RemoveObstacle:Goblin" with
    /// value 50.
    /// </summary>
    public void RemoveObstacles(string resourceName, string obstacleType, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":RemoveObstacle:" + obstacleType, amount);
    }

    /// <summary>
    /// Example: ("Iron", "Pikeman", 2, 500) gives "Resources:Spent:Iron:Improve:Pikeman:Level2"
    /// with value 500.
    /// </summary>
    public void Improve(string resourceName, string troop, int level, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":Improve:" + troop + ":Level" + level, amount);
    }

    /// <summary>
    /// The resource spent to finish a troop upgrade at once.
    /// </summary>
    public void FinishImprove(string resourceName, string troop, int level, float amount)
    {
        trackingApi.TraceEvent(SPENT + resourceName + ":FinishImprove:" + troop + ":Level" + level, amount);
    }
}
