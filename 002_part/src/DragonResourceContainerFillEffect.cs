/*
 * Gives the base fill effect a resource type chosen in the Inspector, cast to int.
 */
using UnityEngine;

public class DragonResourceContainerFillEffect : ResourceContainerFillEffect
{		
	[SerializeField] ResourceType resourceType;
	public override int ResourceType { get { return (int)resourceType; } }
}
