using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of dragons to breed with. It makes its own cards, and marks the dragons already chosen
/// for the first and the second slot as it shows them.
/// </summary>
[Serializable]
public class UIBreedingListController : DynamicListController, IDynamicListItemsInstanciator
{
	[SerializeField] private UIDragonInfoListItem itemContentPrefab;
	[SerializeField] private UIDragonListItemContainer itemContainerPrefab;

	private string selectedDragon1Id;
	private string selectedDragon2Id;

	public void Show(List<DragonBreedingItemData> dragonsData, string selectedDragon1Id, string selectedDragon2Id)
	{
		this.selectedDragon1Id = selectedDragon1Id;
		this.selectedDragon2Id = selectedDragon2Id;
		SetIntanciator(this);
		ItemSetupDelegate = OnItemSetup;
		Show(dragonsData.ConvertAll<IDataItem>(d => d));
	}

	public IItemContainer InstanciateItemContainer()
	{
		return UnityEngine.Object.Instantiate(itemContainerPrefab) as UIDragonListItemContainer;
	}

	public IItemContent InstanciateItemContent()
	{
		return UnityEngine.Object.Instantiate(itemContentPrefab) as UIDragonInfoListItem;
	}

	private void OnItemSetup(IItemContent content)
	{
		UIDragonInfoListItem item = (UIDragonInfoListItem)content;
		string dragonId = item.BreedingData.dragonId;
		bool isDragon1 = dragonId == selectedDragon1Id;
		item.RefreshSelectionState(isDragon1 || dragonId == selectedDragon2Id, isDragon1);
	}
}
