/*
 * Castle building that reads its entrance position from CastleBasicInfo. After base loading it
 * logs a warning, with this object as context, if no entrance transform is assigned.
 */
using UnityEngine;

public class AttackableCastle : DragonAttackableResourceBuilding
{
	public Vector3 CastleEntrancePosition
	{
		get { return (BasicInfo as CastleBasicInfo).CastleEntrance.position; }
	}

	#region Initialize
	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		CheckCastleEntrance();
	}
	#endregion

	#region Debug
	private void CheckCastleEntrance()
	{
		CastleBasicInfo castleInfo = BasicInfo as CastleBasicInfo;
		if (castleInfo != null)
		{
			if (castleInfo.CastleEntrance == null)
			{
				Debug.LogWarning("Castle entrance is null", this);
			}
		}
	}
	#endregion
}
