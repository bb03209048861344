/*
 * Shows the total defense honor and a scroll list of the session's unnotified raid fields,
 * creating one new UIItemPlayerInfo per field. SetUp rebuilds the data list from scratch and then
 * adds the items. Items are added in reverse order, so the last field appears first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonUIRecentEnemyAttacks :UIRecentEnemyAttacks
{
    [SerializeField] private int numberItemsScrollList ;
	[SerializeField] private UIItemPlayerInfo itemPrefab;
	[SerializeField] private UIScrollList scrollList;
	
	private UIItemPlayerInfo itemScrollList;
	private List<UIPlayerData> listItemsData = new List<UIPlayerData>();

	protected override void Awake()
	{
		base.Awake();
		// Starts hidden right after the base Awake.
		IsVisible = false;
	}

	protected override void SetUp()
	{
		int points = DragonSessionInformation.Instance.RaidHistory.totalHonorDefenseAttack;
		SetUpTotalScoreLabel(points);
		LoadData();
	}

	private void LoadData()
	{
		CreateItemDataList();
		AssignDataToItems();
	}

	private void CreateItemDataList()
	{
		listItemsData.Clear();
		foreach(var field in DragonSessionInformation.Instance.RaidHistory.unnotifiedFields)
		{
			listItemsData.Add(CreateItemData(field));
		}
	}

	private UIPlayerData CreateItemData(RaidFieldContainer field)
	{
		UIPlayerData data = new UIPlayerData()
		{
			level = field.level,
			riderFamily = field.riderFamily,
			opponentName = field.opponentName,
			timeLastAttack = UITools.SecondsToLocalizedStringForTimeProgress(field.elapsedTimeSinsceAttack, true),
		};

		return data;
	}

	private void AssignDataToItems()
	{
		// Each call instantiates new items and appends them; scrollList is not cleared here.
		for(int i = listItemsData.Count - 1; i >= 0; i--)
		{
			UIItemPlayerInfo itemInfo = Instantiate(itemPrefab) as UIItemPlayerInfo;
			itemInfo.Setup(listItemsData[i]);
			scrollList.AddItem((IUIListObject)itemInfo);
		}
	}

}
