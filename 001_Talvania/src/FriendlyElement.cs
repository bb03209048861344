using UnityEngine;

/// <summary>
/// The behaviour of an element of a friend's town, which the player visits and can only look at.
/// Its data is the basic info found below it.
/// </summary>
public abstract class FriendlyElement : MonoBehaviour
{
	private BasicElementInfo basicInfo;

	public abstract ElementType ElementType { get; }

	public abstract int Subtype { get; }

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

	/// <summary>
	/// The element stands on the tiles of its saved state.
	/// </summary>
	public virtual void OnLoaded(ElementLoadingData data)
	{
		transform.position = SceneElementUtils.GetElementCenterPosition(data.lowestTile, BasicInfo.Size);
	}
}
