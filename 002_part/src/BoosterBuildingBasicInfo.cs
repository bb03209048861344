/*
 * Inspector data for booster buildings: a subtype and one integer boost magnitude, which each
 * booster interprets in its own way.
 */
using UnityEngine;

public class BoosterBuildingBasicInfo : BasicDefensiveBuildingInfo
{
    [SerializeField]
    private BuildingSubtype subType;

    [SerializeField]
    private int boostMagnitude; //Must change inspector sprite label accordingly


    public override int Subtype { get { return (int)subType; } }
    public int BoostMagnitude { get { return boostMagnitude; } }
}
