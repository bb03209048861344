/*
 * Base class for dragon cards in lists. It fills the name, level, backgrounds and type stars from
 * a DragonLoadingData and wires up the info and card buttons. Subclasses decide what a card press
 * does and how selection looks; SetSelected stores the flag and then asks the subclass to redraw.
 * The info button reports to a delegate that is set from outside.
 */
using System;
using UnityEngine;

public abstract class UIDragonItemBaseCard : MonoBehaviour, IHideable, IItemContent
{
    public event Action<IItemContent> SelectedDelegate;

    protected Action<IDragonLoadingData> infoPressedDelegate;

    [SerializeField]
    private UILabel dragonNameLabel;

    [SerializeField]
    private UILabel dragonLevelLabel;

    [SerializeField]
    private UIButtonBase dragonInfoButton;

    [SerializeField]
    protected UIDragonPortrait dragonPortrait;

    [SerializeField]
    protected UIButtonBase dragonButton;

    [SerializeField]
    private UIDragonBg[] previewBgs;

    [SerializeField]
    private UIDragonTypeStars[] stars;
    public GameObject GameObject
    {
        get
        {
            return gameObject;
        }
    }

    public IDataItem Data
    {
        get
        {
            return DragonLoadingData;
        }
    }

    public DragonLoadingData DragonLoadingData { get; private set; }

    protected bool IsSelected { get; private set; }

    /// <summary>
    /// Uses activeSelf, so a card that is switched on under an inactive parent still counts as
    /// visible.
    /// </summary>
    public bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }

        set
        {
           gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// The subscriptions made here are removed in OnDestroy; overrides must call this base method.
    /// </summary>
    protected virtual void Awake()
    {
        dragonInfoButton.Pressed += OnInfoButtonPressed;
        dragonButton.Pressed += OnCardPressed;
    }

    protected virtual void OnDestroy()
    {
        dragonInfoButton.Pressed -= OnInfoButtonPressed;
        dragonButton.Pressed -= OnCardPressed;
    }

    public virtual void SetUp(IDataItem dragonData)
    {
        // Expects a DragonLoadingData, since the label setup below reads it straight away.
        DragonLoadingData = dragonData as DragonLoadingData;
        SetupNameLabel();
        SetupLevelLabel();
        SetupBg();
        SetupStars();
    }

    private void SetupNameLabel()
    {
        dragonNameLabel.Text = DragonHelpers.GetLocalizedDragonName(DragonLoadingData.Subtype, DragonLoadingData.Family);
    }

    private void SetupLevelLabel()
    {
        dragonLevelLabel.Text = DragonLoadingData.Level.ToString();
    }

    /// <summary>
    /// Not called from SetUp; subclasses call it once their own state is known.
    /// </summary>
    protected virtual void SetupPortrait()
    {
        dragonPortrait.Setup(DragonLoadingData.Subtype, DragonLoadingData.Family);
    }

    private void SetupBg()
    {
        foreach (var bg in previewBgs)
        {
            bg.Setup((int) DragonLoadingData.Family);
        }
    }

    private void SetupStars()
    {
        foreach (var star in stars)
        {
            star.Setup(DragonLoadingData.CurrentType);
        }
    }

    public virtual void SetSelected(bool selected)
    {
        IsSelected = selected;
        RefreshSelectionState();
    }

    private void OnInfoButtonPressed(IPressable button)
    {
        // Expects SetInfoPressedDelegate to have been called before any press.
        infoPressedDelegate(DragonLoadingData);
    }

    public void SetInfoPressedDelegate(Action<IDragonLoadingData> infoPressedDelegate)
    {
        this.infoPressedDelegate = infoPressedDelegate;
    }

    /// <summary>
    /// Called after every change to IsSelected made through SetSelected.
    /// </summary>
    protected abstract void RefreshSelectionState();

    protected abstract void OnCardPressed(IPressable button);
    
    public virtual void UnsetDelegates()
    {
        infoPressedDelegate = null;
    }
}
