/// <summary>
/// Sends the player's guild actions to analytics.
/// </summary>
public class TrackerForGuild
{
    private const string EVENT_PREFIX = "Guild:";

    private ITrackingAPI trackingApi;

    public TrackerForGuild(ITrackingAPI trackingApi)
    {
        this.trackingApi = trackingApi;
    }

    public void Join()
    {
        // Sends "Guild:Join" with the value 1, one event per call; Leave and AskForGizmos below
        // build their names from the same prefix in the same way.
        trackingApi.TraceEvent(EVENT_PREFIX + "Join", 1);
    }

    public void Leave()
    {
        trackingApi.TraceEvent(EVENT_PREFIX + "Leave", 1);
    }

    public void AskForGizmos()
    {
        trackingApi.TraceEvent(EVENT_PREFIX + "AskForGizmos", 1);
    }
}
