/*
 * Holds a dragon type set in the Inspector and exposes it as a read-only property.
 */
using UnityEngine;

public class DragonEgg: MonoBehaviour {

    #region Serialized Fields
	
    [SerializeField]
    private DragonType	type;
	#endregion

    #region Properties
    public DragonType Type
	{
		get { return type; }
    }
    #endregion
}
