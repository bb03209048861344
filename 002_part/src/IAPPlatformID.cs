/// <summary>
/// The store that an in-app purchase goes through.
/// </summary>
public enum IAPPlatformID
{
    GooglePlay,
    AppStore
}
