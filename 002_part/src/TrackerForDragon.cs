/// <summary>
/// Dragon events for analytics, under "Dragon:".
/// </summary>
public class TrackerForDragon
{
    private const string EVENT_PREFIX = "Dragon:";

    private ITrackingAPI trackingApi;

    public TrackerForDragon(ITrackingAPI trackingApi)
    {
        this.trackingApi = trackingApi;
    }

    /// <summary>
    /// Example: ("Rare", 300) gives "Dragon:Breed:Essences:Rare" with value 300.
    /// </summary>
    public void BreedEssences(string quality, float amount)
    {
        trackingApi.TraceEvent(EVENT_PREFIX + "Breed:Essences:" + quality, amount);
    }

    /// <summary>
    /// Example: ("Epic", 3600) gives "Dragon:Hatch:Epic" with the seconds the hatching took.
    /// </summary>
    public void HatchEgg(string eggType, float hatchTime)
    {
        trackingApi.TraceEvent(EVENT_PREFIX + "Hatch:" + eggType, hatchTime);
    }
}
