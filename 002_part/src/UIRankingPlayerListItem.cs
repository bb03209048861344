/*
 * One row of the player ranking that shows position, level, name and honor and highlights the
 * session user's row. Its Visit button loads the town of the row's player.
 */
using Talvania.Utils;
using UnityEngine;

public class UIRankingPlayerListItem : MonoBehaviour
{	
	[SerializeField] UIGuildItemShared commonBgPrefab;
	
	[SerializeField] UILabel positionLabel;
	
	[SerializeField] UILabel levelLabel;
	
	[SerializeField] UILabel nameLabel;
	
	[SerializeField] UIButtonBase visitButton;
	
	private UIGuildItemShared commonBg;
	
	private string userId;
	
	private void Awake ()
	{
		if (commonBg == null && commonBgPrefab != null) {
			commonBg = Instantiate(commonBgPrefab) as UIGuildItemShared;
			commonBg.transform.parent = transform;
			commonBg.transform.localPosition = Vector3.zero;
			commonBg.IsSelected = false;
		}
		visitButton.Pressed += OnButtonVisit;
	}
	
	public void Setup (IRankingPlayerData data)
	{
		positionLabel.Text = data.Position.ToString ();
		levelLabel.Text = data.Level.ToString ();
		nameLabel.Text = data.Name;
		SetupCommonBg (data.Id, data.Honor);
		// Kept for the visit button, which uses the id from the latest Setup.
		userId = data.Id;
	}
	
	private void SetupCommonBg (string dataId, int honor)
	{
		// Only the row whose id matches the session user is highlighted.
		commonBg.IsSelected = dataId == DragonSessionInformation.Instance.UserId;
		commonBg.SetAmountHonorLabel (honor.ToString());
	}
	
	private void OnButtonVisit (IPressable obj)
	{
		Logger.Log ("Rankings Visit Button Pressed");
		// Before any Setup, userId is null.
		MyKingdomManagerBase.Instance.SceneLoader.TryToLoadFriendTown (userId);
	}
}
