using UnityEngine;

public abstract class PlaceablePlacedElement : PlaceableElement
{
}
