/*
 * Subclasses ReturnToResourcePool without adding anything, so it inherits all of its behaviour
 * unchanged.
 */
using UnityEngine;

public class DragonReturnToResourcePool : ReturnToResourcePool 
{
}
