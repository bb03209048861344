/*
 * Friendly dragon nest: after loading, if its own loading data says it holds an egg, a new egg of
 * that type is placed at the nest's origin as its child.
 */
using UnityEngine;

public class FriendlyNest : FriendlyBuildingBase
{
	public override int Subtype
	{
		get
		{
			return (int)BuildingSubtype.DragonNest;
		}
	}

    public override void OnLoaded(ElementLoadingData data)
    {
		base.OnLoaded(data);
        // The data is read from BasicInfo, not from the parameter; the direct cast throws on a
        // different type.
        DragonNestLoadingData dragonNestLoadingData = (DragonNestLoadingData)BasicInfo.LoadingData;
        if (dragonNestLoadingData != null && dragonNestLoadingData.ContainsAnEgg)
        {
            ShowEgg(dragonNestLoadingData.EggType);
        }
    }

	private void ShowEgg(DragonType eggType)
	{
		DragonEgg newInstance = DragonCommonLevelAssetManager.Instance.GetNewEggInstance(eggType);
		// A null instance means no egg is shown.
		if (newInstance != null)
		{
			newInstance.transform.parent = transform;
			// Setting the parent first makes the zero local position the nest's own origin.
			newInstance.transform.localPosition = Vector3.zero;
		}
	}
}
