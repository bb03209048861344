/*
 * Friendly defensive building with a serialized subtype. Each frame, if it has a turning section,
 * the guard mode animation advances and its current rotation is copied onto that section.
 */
using UnityEngine;

public class FriendlyDefensiveBuilding : FriendlyBuildingBase
{
    [SerializeField]
    private BuildingSubtype subtype;
    [SerializeField]
    private DefensiveBuildingGuardModeAnim guardModeAnim;

    public override int Subtype
    {
        get { return (int)subtype; }
    }

    private BasicDefensiveBuildingInfo BasicDefensiveBuildingInfo
    {
        get { return BasicInfo as BasicDefensiveBuildingInfo; }
    }

    void Update()
    {
        if (BasicDefensiveBuildingInfo.RotableSectionTransform != null)
        {
            // The animation advances only for buildings that have a turning section.
            guardModeAnim.Update();
            BasicDefensiveBuildingInfo.RotableSectionTransform.rotation = guardModeAnim.CurrentRotation;
        }
    }
}
