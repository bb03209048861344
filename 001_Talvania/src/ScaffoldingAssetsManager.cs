using UnityEngine;

/// <summary>
/// The media of a building under construction while its time gate runs: the scaffolding of its
/// size, a copy of the scene's template, over the building's place.
/// </summary>
public class ScaffoldingAssetsManager
{
    private Scaffolding scaffolding;

    public void SetTimeGateMedia(BasicUnderConstructionBuildingInfo info)
    {
        if (scaffolding != null)
        {
            Object.Destroy(scaffolding.gameObject);
        }
        scaffolding = CommonLevelAssetManager.Instance.GetNewScaffoldingInstance(info.Size);
        if (scaffolding != null)
        {
            scaffolding.transform.parent = info.transform;
            scaffolding.transform.localPosition = Vector3.zero;
        }
    }
}
