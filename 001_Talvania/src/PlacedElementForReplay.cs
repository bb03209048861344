using UnityEngine;

/// <summary>
/// An element of the replayed town placed on its grid: a building or a building under
/// construction. Its data sits in the basic info component of its model.
/// </summary>
public abstract class PlacedElementForReplay : SceneElementForReplay
{
	private BasicElementInfo basicInfo;

	public BasicElementInfo BasicInfo
	{
		get
		{
			if (basicInfo == null)
			{
				basicInfo = GetComponentInChildren<BasicElementInfo>();
			}
			return basicInfo;
		}
	}

	public override int MaxHealth
	{
		get { return (BasicInfo as BasicAttackableElementInfo).MaxHealth; }
	}

	/// <summary>
	/// Called by the replayed town once the element's info is loaded. An element loaded without
	/// data takes its id from its basic info.
	/// </summary>
	public virtual void OnLoaded(ElementLoadingData data)
	{
		ID = data != null && !string.IsNullOrEmpty(data.id) ? data.id : BasicInfo.ElementID;
		OnElementLoaded();
	}
}
