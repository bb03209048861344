/*
 * Shows one dragon row in the breeding selection list. SetUp casts the data to
 * DragonBreedingItemData, fills the name, type, level, portrait, background, stars and cooldown
 * countdown, and then raises Seted. A press raises SelectedDelegate with the row itself, so the
 * list's owner decides what selection means. RefreshSelectionState shows the selected mark and
 * which parent slot the row fills.
 */
using System;
using UnityEngine;

public class UIDragonInfoListItem : MonoBehaviour, IItemContent
{
    private const string REQUIRED_LEVEL_KEY = "DRAGON_BREED_LEVEL_REQUIRED_MSG";
    private const string DRAGON_NUMBER_1_KEY = "DRAGON_BREED_LIST1_TITLE";
    private const string DRAGON_NUMBER_2_KEY = "DRAGON_BREED_LIST2_TITLE";

    [SerializeField] private UILabel dragonNameLabel;
    [SerializeField] private UILabel dragonTypeLabel;
    [SerializeField] private SpriteText levelLabel;
    [SerializeField] private UIDragonPortrait portrait;
    [SerializeField] private UIButtonBase button;
    [SerializeField] private GameObject selectedMark;
    [SerializeField] private UILabel dragonNumberLabel;
    [SerializeField] private DragonUICountdown cooldownObject;
    [SerializeField] private UIDragonBgSmall previewBg;
    [SerializeField] private UIDragonTypeStars typeStars;

    /// <summary>
    /// Set true in SetUp; before SetUp runs, presses raise nothing.
    /// </summary>
    private bool isAvailable;
    private bool isSelected;

    public event Action<DragonSubtype, DragonFamily> Seted;
    public event Action<IItemContent> SelectedDelegate;

    public IDataItem Data
    {
        get
        {
            return BreedingData;
        }
    }

    public DragonBreedingItemData BreedingData
    {
        get; private set;
    }

    public GameObject GameObject
    {
        get { return this.gameObject; }
    }

    private void Awake()
    {
        button.Pressed += OnPressed;
        selectedMark.SetActive(false);
    }

    public void SetUp(IDataItem data)
    {
        // SetUp requires a DragonBreedingItemData, because every following line reads its fields.
        BreedingData = data as DragonBreedingItemData;
        SetUpPreview(BreedingData.subtype, BreedingData.family);
        dragonNameLabel.Text = DragonHelpers.GetLocalizedDragonName(BreedingData.subtype, BreedingData.family);
        SetupDragonType(BreedingData.type);
        levelLabel.Text = BreedingData.level.ToString();
        isAvailable = true;
        SetUpTimeBar();
        SetupBg(BreedingData.family);
        SetupTypeStars(BreedingData.type);
        if (Seted != null)
        {
            Seted(BreedingData.subtype, BreedingData.family);
        }
    }

    private void SetupBg(DragonFamily family)
    {
        // Background, stars and portrait are optional references and are skipped when not
        // assigned, unlike the labels and the countdown.
        if (previewBg != null)
        {
            previewBg.Setup((int)family);
        }
    }

    private void SetupTypeStars(DragonType type)
    {
        if (typeStars != null)
        {
            typeStars.Setup(type);
        }
    }

    public void Select(bool flag)
    {
        // Raises SelectedDelegate for any press once the row is set up, so deciding between select
        // and unselect is the handler's job.
        if (isAvailable && SelectedDelegate != null)
        {
            SelectedDelegate(this);
        }
    }

    public void RefreshSelectionState(bool isSelected, bool isDragon1)
    {
        this.isSelected = isSelected;
        selectedMark.SetActive(isSelected);
        // The number label is hidden when the row is unselected, but its text is still set from
        // isDragon1.
        dragonNumberLabel.gameObject.SetActive(isSelected);
        SetupDragonNumber(isDragon1);
    }

    private void SetupDragonNumber(bool isDragon1)
    {
        if (isDragon1)
        {
            dragonNumberLabel.Text = UITools.GetLocalizedCopy(DRAGON_NUMBER_1_KEY);
        }
        else
        {
            dragonNumberLabel.Text = UITools.GetLocalizedCopy(DRAGON_NUMBER_2_KEY);
        }
    }

    private void SetupDragonType(DragonType type)
    {
        dragonTypeLabel.Text = DragonHelpers.GetLocalizedDragonType(type);
        dragonTypeLabel.SetColor(ColorSettings.Instance.GetAirTroopColor((int)type));
    }

    private void SetUpPreview(DragonSubtype subtype, DragonFamily family)
    {
        if (portrait)
        {
            portrait.Setup(subtype, family);
        }
    }

    protected void OnPressed(IPressable btn)
    {
        Select(!isSelected);
    }

    private void SetUpTimeBar()
    {
        // The countdown is set up only when the kingdom manager has loading data for this dragon
        // id; otherwise it is left as it was.
        DragonLoadingData loadingData = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(BreedingData.dragonId);
        if (loadingData != null)
        {
            cooldownObject.SetUp(loadingData);
        }
    }
}
