/*
 * Chalet info with a fixed subtype, where each access looks up the availability effect on its
 * object.
 */
using UnityEngine;

public class GnomeChaletBasicInfo : BasicBuildingInfo
{
    public override int Subtype { get { return (int) BuildingSubtype.GNOMESITE_CHALETSOURCE; } }

    public GnomeChaletAvailabilityEffect AvailabilityEffect { get { return GetComponent<GnomeChaletAvailabilityEffect>(); } }
}
