/*
 * Friendly building whose subtype number comes from a serialized field.
 */
using UnityEngine;
public class FriendlyGenericBuilding : FriendlyBuildingBase 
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
