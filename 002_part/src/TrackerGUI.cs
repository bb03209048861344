/*
 * Draws a column of IMGUI buttons that each fire one TrackerManager event with fixed sample
 * values, so analytics calls can be tried by hand.
 */
using UnityEngine;

/// <summary>
/// For testing purposes.
/// </summary>
public class TrackerGUI : MonoBehaviour
{
    /// <summary>
    /// OnGUI can run several times per frame; GUI.Button returns true only for the click event.
    /// </summary>
    private void OnGUI()
    {
        float leftMargin = 10f;
        float topMargin = 10f;
        float buttonWidth = 160f;
        float buttonHeight = 25f;
        
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Start Raid PVP"))
        {
            // Needs a TrackerManager in the scene whose Awake has set Instance.
            TrackerManager.Instance.StartRaidPVP();
        }
        
        // Each button moves 30 pixels down, 25 for its height plus a 5-pixel gap, so rows sit at y
        // 10, 40, 70 and so on.
        topMargin += 30f;
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Skip Raid PVP"))
        {
            TrackerManager.Instance.SkipRaidPVP(180f);
        }
        
        topMargin += 30f;
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Retreat Raid PVP"))
        {
            TrackerManager.Instance.RetreatRaidPVP(160f);
        }

        topMargin += 30f;
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Complete Raid PVP"))
        {
            // Arguments are stars, seconds left and honor, in that order.
            TrackerManager.Instance.SaveRaidPVPComplete(2f, 25f, 100f);
        }

        topMargin += 30f;
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Egg Stolen"))
        {
            TrackerManager.Instance.SaveRaidPVPEggStolen("Common");
        }

        topMargin += 30f;
        if (GUI.Button(new Rect(leftMargin, topMargin, buttonWidth, buttonHeight), "Won Resources"))
        {
            TrackerManager.Instance.EarnedCurrencyRaidPVPWon("Wood", 100f);
        }
    }
}
