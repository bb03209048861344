// Stand-in for the GameAnalytics SDK: design events (a name and a value), written to the log.
using System.Globalization;
using UnityEngine;

namespace GA
{
    public class GA_Design
    {
        public void NewEvent(string eventName, float eventValue)
        {
            Debug.Log("[GameAnalytics] design " + eventName + " = " + eventValue.ToString(CultureInfo.InvariantCulture)
                + " (build " + SettingsGA.Build + ")");
        }
    }
}
