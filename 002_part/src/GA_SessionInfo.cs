using System;

/// <summary>
/// Session settings for the analytics tracker.
/// </summary>
[Serializable]
public class GA_SessionInfo
{
    /// <summary>
    /// Serialized so the environment and keys can be set in the inspector.
    /// </summary>
    public TrackerEnvironment environment;
    public string gameKey;
    public string secretKey;
}
