/*
 * Drives one active-dragon slot widget. Setup stores a dragon, switches between the empty, full,
 * healing and disabled visuals, and fills every level label, portrait, background and star widget
 * from the dragon's data. Update checks the healing status each frame so a slot that was healing
 * flips to full once healing ends. Clear and Disable drop the dragon, and remove-button presses
 * are forwarded through RemovePressed only while a dragon is set.
 */
using System;
using UnityEngine;

public class UIActiveDragon : MonoBehaviour
{
    /// <summary>
    /// Each value matches one of the four state objects, and ShowState activates exactly one of
    /// them.
    /// </summary>
    private enum ActiveDragonState
    {
        Empty,
        Full,
        Healing,
        Disabled

    }

    [SerializeField] private GameObject stateEmpty, stateFull, stateHealing, stateDisabled;
    [SerializeField] private UILabel[] levelIndicators;
    [SerializeField] private UIDragonPortrait[] dragonPortraits;
    [SerializeField] private UIButtonBase[] removeButtons;
    [SerializeField] private UIDragonBgSmall[] previewBgs;
    [SerializeField] private UIDragonTypeStars[] stars;

    private IDragonLoadingData dragonData;
    private DragonStatsDataProvider dragonStats;
    /// <summary>
    /// Healing status seen on the previous frame; Update compares against it to detect the change
    /// from healing to full.
    /// </summary>
    private bool wasHealingInLastUpdate;

    public event Action<UIActiveDragon> RemovePressed;

    public IDragonLoadingData DragonData
    {
        get { return dragonData; }
    }

    private void Awake()
    {
        // Created in Awake, so Setup and Update rely on Awake having run first.
        dragonStats = new DragonStatsDataProvider(MyKingdomManagerBase.Instance.DragonDatasForTransactions);
        ShowState(ActiveDragonState.Empty);
        foreach (var rButton in removeButtons)
        {
            rButton.Pressed += OnPressed;
        }
    }

    private void OnPressed(IPressable obj)
    {
        // Presses on an empty or disabled slot are ignored, since those slots hold no dragon to
        // remove.
        if (DragonData != null && RemovePressed != null)
        {
            RemovePressed(this);
        }
    }

    public void Setup(IDragonLoadingData dragon)
    {
        dragonData = dragon;
        ShowState(dragonStats.IsHealing(dragon) ? ActiveDragonState.Healing : ActiveDragonState.Full);
        SetupLevelLabels(dragon.Level);
        SetupPortraits(dragon);
        SetupBgs(dragon.Family);
        SetupStars(dragon.CurrentType);
    }

    private void SetupPortraits(IDragonLoadingData dragon)
    {
        foreach (var portrait in dragonPortraits)
        {
            portrait.Setup(dragon.Subtype, dragon.Family);
        }
    }

    private void SetupLevelLabels(int level)
    {
        foreach (var label in levelIndicators)
        {
            label.Text = level.ToString();
        }
    }

    private void SetupBgs(DragonFamily family)
    {
        foreach (UIDragonBgSmall prev in previewBgs)
        {
            prev.Setup((int)family);
        }
    }

    private void SetupStars(DragonType currentType)
    {
        foreach (UIDragonTypeStars star in stars)
        {
            star.Setup(currentType);
        }
    }

    private void Update()
    {
        if (dragonData != null)
        {
            // Only the change from healing to not healing switches the visuals to Full; a dragon
            // that starts healing after Setup keeps whatever state is shown.
            if (wasHealingInLastUpdate && !dragonStats.IsHealing(dragonData))
                ShowState(ActiveDragonState.Full);
            wasHealingInLastUpdate = dragonStats.IsHealing(dragonData);
        }
        else
        {
            wasHealingInLastUpdate = false;
        }
    }

    public void Clear()
    {
        dragonData = null;
        ShowState(ActiveDragonState.Empty);
    }

    public void Disable()
    {
        dragonData = null;
        ShowState(ActiveDragonState.Disabled);
    }

    private void ShowState(ActiveDragonState state)
    {
        stateEmpty.SetActive(state == ActiveDragonState.Empty);
        stateFull.SetActive(state == ActiveDragonState.Full);
        stateHealing.SetActive(state == ActiveDragonState.Healing);
        stateDisabled.SetActive(state == ActiveDragonState.Disabled);
    }
}
