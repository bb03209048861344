// Stand-in for the GameAnalytics SDK: business (purchase) events, written to the log.
using System.Globalization;
using UnityEngine;

namespace GA
{
    public class GA_Business
    {
        public void NewEvent(string eventName, string currency, int amount)
        {
            Debug.Log("[GameAnalytics] business " + eventName + " " + amount.ToString(CultureInfo.InvariantCulture)
                + " " + currency + " (build " + SettingsGA.Build + ")");
        }
    }
}
