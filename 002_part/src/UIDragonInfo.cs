using System;
using UnityEngine;

/// <summary>
/// The window that tells about one dragon: its name, level, hit points and fire breath damage. For a
/// level-up it also shows the values of the next step and the level-up button, and runs the
/// caller's callback once it is closed. A dragon just hatched is shown at level 1.
/// </summary>
public class UIDragonInfo : UIPopUpBase
{
    private const string NEXT_VALUE_SEPARATOR = " > ";

    [SerializeField] private UILabel levelLabel;
    [SerializeField] private UILabel hitPointsLabel;
    [SerializeField] private UILabel fireBreathLabel;
    [SerializeField] private UIButtonBase levelUpButton;

    private Action levelUpWindowClosed;
    private IDragonLoadingData levelUpDragon;

    protected override void Awake()
    {
        base.Awake();
        levelUpButton.Pressed += OnLevelUpButtonPressed;
    }

    protected override void OnDestroy()
    {
        levelUpButton.Pressed -= OnLevelUpButtonPressed;
        base.OnDestroy();
    }

    public void SetupForInformation(IDragonLoadingData dragonData)
    {
        levelUpWindowClosed = null;
        levelUpDragon = null;
        Show(dragonData.Subtype, dragonData.Family, dragonData.CurrentType, dragonData.BaseType, dragonData.Level, false);
    }

    /// <summary>
    /// The callback runs once, when the window is closed.
    /// </summary>
    public void SetupForLevelUp(IDragonLoadingData dragonData, Action onClosed)
    {
        levelUpWindowClosed = onClosed;
        levelUpDragon = dragonData;
        Show(dragonData.Subtype, dragonData.Family, dragonData.CurrentType, dragonData.BaseType, dragonData.Level, true);
    }

    /// <summary>
    /// A new-born dragon is at level 1 of the type it hatched as, which is also its base type.
    /// </summary>
    public void SetUpForNewBorn(HatcherData data)
    {
        levelUpWindowClosed = null;
        levelUpDragon = null;
        Show(data.Subtype, data.Family, data.Type, data.Type, 1, false);
    }

    public override void Close()
    {
        base.Close();
        if (levelUpWindowClosed != null)
        {
            Action callback = levelUpWindowClosed;
            levelUpWindowClosed = null;
            callback();
        }
    }

    /// <summary>
    /// The level-up costs essence, as much as sacrificing the dragon gives; the den checks the
    /// player has it, then the window closes.
    /// </summary>
    private void OnLevelUpButtonPressed(IPressable button)
    {
        int cost = MyKingdomManagerBase.Instance.GetEssenceGrated(levelUpDragon);
        int essence = TownManager.Instance.MyTownResources.GetAmount((int)ResourceType.DragonEssence);
        if (new DragonDenValidations().ValidateLevelUpConditions(essence, cost) == Availability.OK)
        {
            MyKingdomManagerBase.Instance.LevelUpDragon(levelUpDragon.Id);
            Close();
        }
    }

    private void Show(DragonSubtype subtype, DragonFamily family, DragonType currentType, DragonType baseType, int level, bool showFollowing)
    {
        levelUpButton.IsVisible = showFollowing;
        DragonGeneralData generalData = MyKingdomManagerBase.Instance.DragonAssets.GetDragonGeneralData(subtype);
        UIDragonData data = new UIDragonData(generalData, level, currentType, baseType, family);

        titleLabel.Text = DragonHelpers.GetLocalizedDragonName(subtype, family);
        levelLabel.Text = level.ToString();
        hitPointsLabel.Text = GetValueText(data.CurrentLevelHitpoints, data.FollowingLevelHitpoints, showFollowing);
        fireBreathLabel.Text = GetValueText(data.FireBreathDamageOfCurrentLevel, data.FireBreathDamageOfFollowingLevel, showFollowing);
    }

    /// <summary>
    /// "120" alone, or "120 > 150" with the next step's value.
    /// </summary>
    private string GetValueText(int current, int following, bool showFollowing)
    {
        string text = UITools.GetReadableNumber(current);
        if (showFollowing)
        {
            text += NEXT_VALUE_SEPARATOR + UITools.GetReadableNumber(following);
        }
        return text;
    }
}
