/*
 * Empty subclass that inherits all behaviour from the under-construction base.
 */
using UnityEngine;

public class DragonPlaceableBuildingUnderConstruction : PlaceableBuildingUnderConstruction
{
}
