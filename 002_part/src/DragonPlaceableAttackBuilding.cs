/*
 * Attack building whose subtype is picked in the inspector and exposed as an int.
 */
using UnityEngine;

public class DragonPlaceableAttackBuilding : PlaceableAttackBuilding
{
	#region Public Methods

	[SerializeField]	
	BuildingSubtype subtype;

	public override int Subtype { get { return (int)subtype; } }

	#endregion
}
