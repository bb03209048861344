/// <summary>
/// Where game events go for analytics. Nothing is traced while IsEnable is false.
/// </summary>
public interface ITrackingAPI
{
    bool IsEnable { get; set; }

    void TraceEvent(string eventName, float value);

    void TraceBusiness(string packageName, string currencyCode, float amount);

    void TraceErrorEvent(string message);
}
