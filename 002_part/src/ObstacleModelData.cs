/*
 * Per-model settings for a moving obstacle: clip names that must exist in the model's Animation
 * component, since they index it directly, and a shadow renderer that AdjustForGraphicQuality
 * enables only on high graphic quality.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleModelData : MonoBehaviour
{
    [SerializeField]
    private string idleAnimName1 = null;
    [SerializeField]
    private string idleAnimName2 = null;
    [SerializeField]
    private string walkAnimName = null;
    [SerializeField]
    private string jumpAnimeName = null;
    [SerializeField]
    private Renderer shadowRenderer = null;

    public string IdleAnimName1
    {
        get { return this.idleAnimName1; }
    }

    public string IdleAnimName2
    {
        get { return this.idleAnimName2; }
    }

    public string WalkAnimName
    {
        get { return this.walkAnimName; }
    }

    public string JumpAnimeName
    {
        get { return this.jumpAnimeName; }
    }

    public void AdjustForGraphicQuality()
    {
        this.shadowRenderer.enabled = Locator.DeviceInfo.IsGraphicQualityHigh;
    }
}
