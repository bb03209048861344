/*
 * Castle info with the default subtype and an inspector-set entrance transform exposed read-only.
 */
using UnityEngine;

public class CastleBasicInfo : BasicBuildingInfo
{
    [SerializeField]
    private Transform castleEntrance;

    public override int Subtype { get { return (int)BuildingSubtype.DEFAULT; } }

    public Transform CastleEntrance { get { return castleEntrance; } }
}
