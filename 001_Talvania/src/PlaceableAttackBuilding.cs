/*
 * Abstract subclass of PlaceableBuildingBase that declares no members of its own.
 */
using System.Xml.Serialization;

public abstract class PlaceableAttackBuilding : PlaceableBuildingBase
{
}
