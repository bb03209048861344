/*
 * Generic building info that only reports an inspector-chosen subtype.
 */
using UnityEngine;

public class DragonGenericBuildingInfo : BasicBuildingInfo
{
    [SerializeField]
    private BuildingSubtype subType;
    public override int Subtype { get { return (int)subType; } }

}
