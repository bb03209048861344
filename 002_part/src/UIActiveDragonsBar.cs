/*
 * Base class for a bar of active-dragon slots. Awake instantiates one slot per configured position
 * and listens to each slot's remove button. Start and every refresh clear the enabled slots,
 * disable the rest and then fill slots in order from DragonsData. A remove press is raised through
 * DragonRemoved only if the subclass allows deselecting that dragon, and the bar then refreshes.
 * Subclasses supply the enabled slot count, the dragon list and the deselect rule.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIActiveDragonsBar : MonoBehaviour
{
    [SerializeField] private UIActiveDragon activeDragonPrefab;
    [SerializeField] private List<Transform> buttonsPositions;
    private List<UIActiveDragon> activeDragonButtons = new List<UIActiveDragon>();

    public bool AreSlotsFull
    {
        get
        {
            // True when the dragon count equals the enabled slot count; a list longer than
            // EnabledSlots does not count as full.
            return EnabledSlots == DragonsData.Count;
        }
    }

    /// <summary>
    /// Called when any dragon is removed from slots.
    /// </summary>
    public event Action<IDragonLoadingData> DragonRemoved;

    private void Awake()
    {
        InstantiateItems();
        SetupRemoveButtonsListener();
    }

    private void InstantiateItems()
    {
        for(int i = 0; i < buttonsPositions.Count; i++)
        {
            InstantiateItem(buttonsPositions[i]);
        }
    }

    private void InstantiateItem(Transform positionParent)
    {
        UIActiveDragon dragonButton = UnityEngine.Object.Instantiate(activeDragonPrefab) as UIActiveDragon;
        dragonButton.transform.parent = positionParent;
        dragonButton.transform.localPosition = Vector3.zero;
        dragonButton.transform.localScale = Vector3.one;
        activeDragonButtons.Add(dragonButton);
    }

    private void SetupRemoveButtonsListener()
    {
        foreach(var button in activeDragonButtons)
        {
            button.RemovePressed += OnRemoveButtonPressed;
        }
    }

    private void OnDestroy()
    {
        foreach (var button in activeDragonButtons)
        {
            button.RemovePressed -= OnRemoveButtonPressed;
        }
    }

    private void OnRemoveButtonPressed(UIActiveDragon btn)
    {
        IDragonLoadingData dragonData = btn.DragonData;
        if (CanDeselectDragon(dragonData))
        {
            if (DragonRemoved != null)
            {
                DragonRemoved(dragonData);
            }
            // The refresh runs after listeners have handled DragonRemoved, so the bar shows any
            // change they made to DragonsData.
            RefreshSelectedDragons();
        }
    }

    private void Start()
    {
        RefreshSelectedDragons();
    }

    public virtual void RefreshSelectedDragons()
    {
        if (activeDragonButtons.Count > 0)
        {
            SetupDragons();
        }
    }

    private void SetupDragons()
    {
        ClearButtons();
        List<IDragonLoadingData> dragonsList = DragonsData;
        // Dragons past EnabledSlots are not shown; with 5 dragons and 3 enabled slots, slots 0 to
        // 2 are filled.
        for (int i = 0; i < dragonsList.Count && i < EnabledSlots; i++)
        {
            activeDragonButtons[i].Setup(dragonsList[i]);
        }
    }

    private void ClearButtons()
    {
        for (int i = 0; i < EnabledSlots; i++)
        {
            activeDragonButtons[i].Clear();
        }
        for (int i = EnabledSlots; i < activeDragonButtons.Count; i++)
        {
            activeDragonButtons[i].Disable();
        }
    }

    protected abstract int EnabledSlots { get; }

    protected abstract List<IDragonLoadingData> DragonsData { get; }

    protected abstract bool CanDeselectDragon(IDragonLoadingData dragon);
}
