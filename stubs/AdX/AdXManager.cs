// Stand-in for the AdX tracking SDK: business events are written to the log and nothing is sent or shown.
using System.Globalization;
using UnityEngine;

public class AdXManager
{
    private static readonly AdXManager instance = new AdXManager();

    public static AdXManager Instance
    {
        get { return instance; }
    }

    public void TraceBusiness(string packageName, float amount, string currencyCode)
    {
        Debug.Log("[AdX] business " + packageName + " " + amount.ToString(CultureInfo.InvariantCulture) + " " + currencyCode);
    }
}
