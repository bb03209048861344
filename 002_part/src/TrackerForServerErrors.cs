/// <summary>
/// Sends the errors of the server's services to analytics.
/// </summary>
public class TrackerForServerErrors
{
    private ITrackingAPI trackingApi;

    public TrackerForServerErrors(ITrackingAPI trackingApi)
    {
        this.trackingApi = trackingApi;
    }

    public void TraceError(string message)
    {
        trackingApi.TraceErrorEvent(message);
    }
}
