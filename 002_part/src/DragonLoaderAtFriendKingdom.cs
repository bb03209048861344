/*
 * Loads friend-kingdom dragon prefabs by appending PREFIX to the subtype name, and returns null if
 * the clone is not a DragonAtFriendKingdom.
 */
using UnityEngine;

public class DragonLoaderAtFriendKingdom {

	const string PREFIX = " At Friend Kingdom";

	DragonLoaderAtKingdomBase loaderBase;

	public DragonLoaderAtFriendKingdom (){
		loaderBase = new DragonLoaderAtKingdomBase();
	}

	public DragonAtFriendKingdom InstantiateDragon(DragonSubtype subtype){
		return loaderBase.InstantiateDragon(subtype, PREFIX) as DragonAtFriendKingdom;
	}
}
