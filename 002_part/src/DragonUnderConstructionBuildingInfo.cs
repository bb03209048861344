/*
 * Declares no members of its own; all of its behaviour comes from the basic info base class.
 */
using UnityEngine;

public class DragonUnderConstructionBuildingInfo : BasicUnderConstructionBuildingInfo
{
}
