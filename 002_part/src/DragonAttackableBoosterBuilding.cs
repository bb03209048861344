/*
 * Booster base exposing its basic info as booster info, or null if the info has another type.
 */
using UnityEngine;

public abstract class DragonAttackableBoosterBuilding : AttackableBoosterBuilding
{
    protected BoosterBuildingBasicInfo BoosterBuildingBasicInfo
    {
        get { return BasicInfo as BoosterBuildingBasicInfo; }
    }
}
