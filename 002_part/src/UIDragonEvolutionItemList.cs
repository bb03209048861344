/*
 * List of evolution cards that shares one evolution object with all of its cards and marks as
 * selected the cards whose dragons are already in the evolution's selected set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDragonEvolutionItemList : UIDragonButtonsList<UIDragonEvolutionItem>
{
    [SerializeField]
    private UIDragonEvolutionItem itemContentPrefab;  

    private DragonEvolution dragonEvolution;

    public void Setup(List<DragonLoadingData> dragonsData, DragonEvolution dragonEvolution)
    {
        // Stored before the base Setup call so that SetupItem finds it in place.
        this.dragonEvolution = dragonEvolution;
        Setup(dragonsData);
    }

    protected override void SetupItem(UIDragonEvolutionItem item, DragonLoadingData dragonData)
    {
        item.SetUp(dragonData, dragonEvolution);
        // SetSelected forwards the result to the evolution, so the evolution is told about this
        // dragon again in either case.
        item.SetSelected(dragonEvolution.SelectedDragons.Contains(dragonData));
    }

    public override IItemContent InstanciateItemContent()
    {
        return Instantiate(itemContentPrefab) as IItemContent;
    }
}
