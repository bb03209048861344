/*
 * Friendly building under construction that reports BuildingSubtype.NONE as its subtype.
 */
using UnityEngine;
public class DragonFriendlyBuildingUnderConstruction : FriendlyBuildingUnderConstruction 
{
	public override int Subtype
	{
		get
		{
            return (int)BuildingSubtype.NONE;
		}
	}
}
