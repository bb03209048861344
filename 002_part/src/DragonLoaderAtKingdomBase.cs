/*
 * Finds a dragon prefab in Resources under the subtype name plus a prefix, and instantiates clones
 * under a shared parent object.
 */
using UnityEngine;
using Talvania.Utils;

public class DragonLoaderAtKingdomBase {

	GameObject parentGo;
	
	public DragonLoaderAtKingdomBase (){
	}

	public DragonAtKingdomBase LoadDragonPrefab(DragonSubtype subtype, string prefix){
		// The subtype enum name is joined to the prefix, for example a subtype name followed by "
		// At My Kingdom".
		string prefabName = subtype + prefix;
		GameObject prefab = Resources.Load<GameObject>(prefabName);
		
		Talvania.Utils.Logger.Log( "Load " + prefabName, DebugLogType.Context);
		DragonAtKingdomBase dragonBase = (DragonAtKingdomBase)prefab.GetComponent(typeof(DragonAtKingdomBase));
		// A mismatched subtype is only logged, and the prefab is still returned.
		if (dragonBase.Subtype != subtype) {
			Debug.LogWarning("Subtype mismatch in " + prefabName);
		}
		return dragonBase;
	}

	public DragonAtKingdomBase InstantiateDragon(DragonSubtype subtype, string prefix){
		// The "Dragons" parent is created lazily, once per loader instance.
		if(parentGo == null){
			parentGo = new GameObject("Dragons");
		}
		
		DragonAtKingdomBase prefabBase = LoadDragonPrefab(subtype, prefix);
		DragonAtKingdomBase dragonBase = MonoBehaviour.Instantiate(prefabBase) as DragonAtKingdomBase;
		dragonBase.transform.parent = parentGo.transform;
		return dragonBase;
	}
}
