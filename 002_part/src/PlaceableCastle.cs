/*
 * Castle treated as a dragon resource container, with no added behaviour.
 */
using UnityEngine;

public class PlaceableCastle : DragonPlaceableResourceContainer
{
}
