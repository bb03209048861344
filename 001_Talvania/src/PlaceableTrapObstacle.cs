using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trap that a hunted creature leaves in the player's town. It holds the creature, its victim,
/// until the hunt ends; then it leaves the town and the player gets the hunt's reward.
/// </summary>
public class PlaceableTrapObstacle : PlaceableObstacleBase
{
	/// <summary>
	/// The models of the victims, each named after the subtype of its creature.
	/// </summary>
	[SerializeField]
	private List<GameObject> victimPrefabs = new List<GameObject>();

	private TrapObstacleLoadingData TrapLoadingData
	{
		get { return BasicInfo.LoadingData as TrapObstacleLoadingData; }
	}

	public int VictimSubtype
	{
		get { return (int)TrapLoadingData.Victim; }
	}

	public override string ActionTextKey
	{
		get { return "ACTION_TEXT_HUNT"; }
	}

	public override string ActionTitleKey
	{
		get { return "ACTION_TITLE_HUNT"; }
	}

	protected override ResourceAmount Reward
	{
		get { return TrapLoadingData.reward; }
	}

	/// <summary>
	/// The victim appears in the trap once the creature reached it.
	/// </summary>
	public void InstanceVictim()
	{
		string victimName = TrapLoadingData.Victim.ToString();
		GameObject prefab = victimPrefabs.Find(candidate => candidate != null && candidate.name == victimName);
		if (prefab == null)
		{
			return;
		}
		GameObject victim = (GameObject)Instantiate(prefab);
		victim.transform.parent = transform;
		victim.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// While the hunt runs, its progress is shown over the trap, so the player sees when the catch
	/// is done.
	/// </summary>
	public void TryAddCatchNotification()
	{
		if (Hud != null && IsTimeGateActive)
		{
			Hud.TimeProgressBar.IsVisible = true;
		}
	}
}
