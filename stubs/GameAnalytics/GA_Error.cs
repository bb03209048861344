// Stand-in for the GameAnalytics SDK: error events with a severity, written to the log.
using GA;
using UnityEngine;

public class GA_Error
{
    public enum SeverityType
    {
        critical,
        error,
        warning,
        info,
        debug
    }

    public void NewEvent(SeverityType severity, string message)
    {
        Debug.Log("[GameAnalytics] error (" + severity + ") " + message + " (build " + SettingsGA.Build + ")");
    }
}
