/*
 * Empty abstract MonoBehaviour for subclasses to extend as Unity components.
 */
using UnityEngine;

public abstract class Villager : MonoBehaviour
{    
}
