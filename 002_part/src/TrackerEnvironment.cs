/// <summary>
/// The analytics environment that a session's events are sent to.
/// </summary>
public enum TrackerEnvironment
{
    Development,
    Production
}
