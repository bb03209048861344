/*
 * Runs the breeding screen's dragon picker for one parent slot. Show records which slot is being
 * filled, switches the breeding window to its selection container and fills the list from the
 * selected breeding tunnel's dragons, passing both current parent ids. A picked row is accepted
 * only if its id matches neither parent. It is then stored as that slot's selection and reported
 * through DragonSelected, and the picker hides and returns the window to its principal container.
 */
using System;
using UnityEngine;

public class UISelectDragonToBreed : MonoBehaviour
{
    [SerializeField] private UIBreedingListController listController;

    private UIDragonBreeding breedingWindow;
    private bool isForFirstDragon;

    public event Action<bool, DragonBreedingItemData> DragonSelected;

    public UIDragonInfoListItem SelectedDragon1
    {
        get; private set;
    }

    public UIDragonInfoListItem SelectedDragon2
    {
        get; private set;
    }

    private string SelectedDragon1Id
    {
        // Returns the fixed string "NotEqual" when that parent is empty, so the id comparisons
        // work on a string instead of null.
        get { return breedingWindow.Dragon1BreedingData != null ? breedingWindow.Dragon1BreedingData.dragonId : "NotEqual"; }
    }

    private string SelectedDragon2Id
    {
        get { return breedingWindow.Dragon2BreedingData != null ? breedingWindow.Dragon2BreedingData.dragonId : "NotEqual"; }
    }

    public bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }

        private set
        {
            gameObject.SetActive(value);
        }
    }

    private PlaceableBreedingTunnel BreedingTunnel
    {
        get
        {
            // Null when the selected kingdom element is not a breeding tunnel, and in that case
            // the list is not filled.
            return MyKingdomManagerBase.Instance.SelectedElement as PlaceableBreedingTunnel;
        }
    }

    private void Awake()
    {
        listController.ItemSelectedDelegate = OnItemSelected;
    }

    private void OnDestroy()
    {
        listController.ItemSelectedDelegate = null;
    }

    public void Show(bool isForFirstDragon, UIDragonBreeding breedingWindow)
    {
        this.breedingWindow = breedingWindow;
        this.isForFirstDragon = isForFirstDragon;
        breedingWindow.ShowContainer(UIBreedingContainer.SelectDragon);
        IsVisible = true;
        ShowListController();
    }

    private void ShowListController()
    {
        if (BreedingTunnel != null)
        {
            listController.Show(BreedingTunnel.DragonsData, SelectedDragon1Id, SelectedDragon2Id);
        }
    }

    public void ClearSelectedDragons()
    {
        if (SelectedDragon1 != null) { SelectedDragon1 = null; }
        if (SelectedDragon2 != null) { SelectedDragon2 = null; }
    }

    public void Hide()
    {
        // Requires Show to have run first, because it uses the breeding window stored there.
        IsVisible = false;
        breedingWindow.ShowContainer(UIBreedingContainer.Principal);
    }

    private void OnItemSelected(IItemContent content)
    {
        UIDragonInfoListItem selectedDragon = content as UIDragonInfoListItem;
        if (IsAvailableToSelect(selectedDragon))
        {
            if (isForFirstDragon) { SelectedDragon1 = selectedDragon; }
            else { SelectedDragon2 = selectedDragon; }

            if (DragonSelected != null)
            {
                DragonSelected(isForFirstDragon, selectedDragon.BreedingData);
            }

            Hide();
        }
    }

    private bool IsAvailableToSelect(UIDragonInfoListItem selectedDragon)
    {
        string selectedDragonId = selectedDragon.BreedingData.dragonId;
        // Picking the dragon already in this same slot is also rejected, because it matches that
        // slot's id.
        return SelectedDragon1Id != selectedDragonId && SelectedDragon2Id != selectedDragonId;
    }
}
