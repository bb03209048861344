/// <summary>
/// Shared part of the raid trackers: the results of a completed raid, under the raid's event prefix.
/// </summary>
public abstract class TrackerForRaidBase
{
    protected ITrackingAPI trackingApi;

    /// <summary>
    /// Example: prefix "Raid:PVP:" sends "Raid:PVP:Complete:Stars", "Raid:PVP:Complete:TimeLeft"
    /// and "Raid:PVP:Complete:Honor".
    /// </summary>
    protected void TrackResults(string eventPrefix, float stars, float secondsLeft, float honor)
    {
        trackingApi.TraceEvent(eventPrefix + "Complete:Stars", stars);
        trackingApi.TraceEvent(eventPrefix + "Complete:TimeLeft", secondsLeft);
        trackingApi.TraceEvent(eventPrefix + "Complete:Honor", honor);
    }
}
