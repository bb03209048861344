/*
 * Loads or instantiates my-kingdom dragon prefabs through a base loader, using the subtype name
 * plus PREFIX. The `as` casts give null when the component is not a DragonAtMyKingdom.
 */
using System;
using UnityEngine;

[Serializable]
public class DragonLoaderAtMyKingdom {

	const string PREFIX = " At My Kingdom";

	DragonLoaderAtKingdomBase loaderBase;
	
	public DragonLoaderAtMyKingdom (){
		loaderBase = new DragonLoaderAtKingdomBase();
	}
	
	public DragonAtMyKingdom LoadDragonPrefab(DragonSubtype subtype){
		return loaderBase.LoadDragonPrefab(subtype, PREFIX) as DragonAtMyKingdom;
	}
	
	public DragonAtMyKingdom InstantiateDragon(DragonSubtype subtype){
		return loaderBase.InstantiateDragon(subtype, PREFIX) as DragonAtMyKingdom;
	}
}
