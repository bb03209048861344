/*
 * Resource button with an extra resource indicator that shows whatever amount
 * UpdateResourceIndicator passes in.
 */
using UnityEngine;

public class DragonUIButtonFinishNow :DragonUIButtonResources
{
    [SerializeField]
    private UIResourceIndicator resourceIndicator;
    public void UpdateResourceIndicator( ResourceAmount resourceAmount)
    {
        resourceIndicator.SetUp(resourceAmount);
    }
}
