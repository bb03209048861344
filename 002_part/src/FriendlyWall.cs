/*
 * Friendly blocking wall whose subtype number comes from a serialized field.
 */
using UnityEngine;

public class FriendlyWall : FriendlyBlockingBuilding
{
	[SerializeField]
	private BuildingSubtype subtype;

	public override int Subtype
	{
		get
		{
			return (int)subtype;
		}
	}
}
