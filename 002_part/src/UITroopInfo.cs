using UnityEngine;

/// <summary>
/// The window that shows a troop type: its name and level, and in the boot camp the level an
/// upgrade reaches.
/// </summary>
public class UITroopInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel troopName;

    [SerializeField]
    private UILabel troopLevel;

    [SerializeField]
    private UILabel nextLevel;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// showUpgrade is true in the boot camp, where the level after the current one is shown when
    /// the troop has one.
    /// </summary>
    public void TroopSetUp(TroopGeneralData troop, bool showUpgrade)
    {
        UITroopData data = new UITroopData(troop);
        troopName.Text = Locator.ReadableNameProvider.GetTroopNameForUI((int)troop.Subtype);
        troopLevel.Text = data.Level.ToString();

        bool hasNextLevel = data.Level < troop.LevelCount;
        nextLevel.IsVisible = showUpgrade && hasNextLevel;
        if (showUpgrade && hasNextLevel)
        {
            nextLevel.Text = (data.Level + 1).ToString();
        }
    }
}
