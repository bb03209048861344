using UnityEngine;

/// <summary>
/// The window that shows a troop type: its name and level, and in the boot camp the level an
/// upgrade reaches and the button that starts the upgrade at the selected camp.
/// </summary>
public class UITroopInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel troopName;

    [SerializeField]
    private UILabel troopLevel;

    [SerializeField]
    private UILabel nextLevel;

    [SerializeField]
    private UIButtonBase upgradeButton;

    private TroopSubtype troopSubtype;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void Awake()
    {
        upgradeButton.Pressed += OnUpgradeButtonPressed;
    }

    /// <summary>
    /// showUpgrade is true in the boot camp, where the level after the current one is shown when
    /// the troop has one.
    /// </summary>
    public void TroopSetUp(TroopGeneralData troop, bool showUpgrade)
    {
        UITroopData data = new UITroopData(troop);
        troopSubtype = troop.Subtype;
        troopName.Text = Locator.ReadableNameProvider.GetTroopNameForUI((int)troop.Subtype);
        troopLevel.Text = data.Level.ToString();

        bool hasNextLevel = data.Level < troop.LevelCount;
        nextLevel.IsVisible = showUpgrade && hasNextLevel;
        upgradeButton.IsVisible = showUpgrade && hasNextLevel;
        if (showUpgrade && hasNextLevel)
        {
            nextLevel.Text = (data.Level + 1).ToString();
        }
    }

    private void OnUpgradeButtonPressed(IPressable button)
    {
        IsVisible = false;
        ((PlaceableBootCamp)MyKingdomManagerBase.Instance.SelectedBuilding).TryStartTroopUpgrade(troopSubtype);
    }
}
