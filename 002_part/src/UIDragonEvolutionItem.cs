/*
 * Card for choosing dragons in an evolution screen, keeping its selected look in step with the
 * evolution's set of selected dragons. Deselecting is always allowed; selecting requires the
 * evolution to accept the dragon.
 */
using UnityEngine;

public class UIDragonEvolutionItem : UIDragonItemBaseCard
{
    [SerializeField]
    private GameObject selectObject;

    [SerializeField]
    private GameObject deselectOject;

    private DragonEvolution dragonEvolution;

    public void SetUp(DragonLoadingData dragonData, DragonEvolution dragonEvolution)
    {
        this.dragonEvolution = dragonEvolution;
        // The portrait reads DragonLoadingData, which the base SetUp sets, so the base SetUp must
        // run before this method.
        SetupPortrait();
    }

    protected override void OnCardPressed(IPressable Button)
    {
        if(IsSelected)
        {
            SetSelected(false);
        }
        else if (dragonEvolution.CanSelectDragon(DragonLoadingData))
        {
            SetSelected(true);
        }
    }

    protected override void RefreshSelectionState()
    {
        deselectOject.SetActive(!IsSelected);
        selectObject.SetActive(IsSelected);
    }

    public override void SetSelected(bool selected)
    {
        // Every call is forwarded to the evolution, including the call the list makes when it sets
        // a card's initial selection.
        base.SetSelected(selected);
        if(selected)
        {
            dragonEvolution.SelectDragon(DragonLoadingData);
        }
        else
        {
            dragonEvolution.UnselectDragon(DragonLoadingData);
        }
    }
}
