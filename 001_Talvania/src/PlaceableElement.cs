using UnityEngine;

public abstract class PlaceableElement : MonoBehaviour
{
}
