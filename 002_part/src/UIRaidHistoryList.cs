using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One list of the raid history, the raids received or the raids made: a row for each raid with
/// the opponent and how long ago it was.
/// </summary>
public class UIRaidHistoryList : MonoBehaviour
{
	[SerializeField] private UIScrollList scrollList;
	[SerializeField] private UIItemPlayerInfo itemPrefab;
	[SerializeField] private UILabel emptyListLabel;

	private List<RaidFieldContainer> fields = new List<RaidFieldContainer>();

	public void Setup(List<RaidFieldContainer> fields, bool isDefense)
	{
		this.fields = fields;
		RefreshItems();
	}

	/// <summary>
	/// Builds the rows again, so the times since the raids are up to date.
	/// </summary>
	public void RefreshItems()
	{
		scrollList.ClearList(true);
		foreach (RaidFieldContainer field in fields)
		{
			UIItemPlayerInfo item = Instantiate(itemPrefab) as UIItemPlayerInfo;
			item.Setup(new UIPlayerData()
			{
				opponentName = field.opponentName,
				level = field.level,
				riderFamily = field.riderFamily,
				timeLastAttack = UITools.SecondsToLocalizedStringForTimeProgress(field.elapsedTimeSinsceAttack, true)
			});
			scrollList.AddItem((IUIListObject)item);
		}
		emptyListLabel.gameObject.SetActive(fields.Count == 0);
	}
}
