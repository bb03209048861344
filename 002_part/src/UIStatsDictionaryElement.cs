/*
 * Dictionary entry whose Type is the inspector-chosen stat type as an int.
 */
using UnityEngine;

[System.Serializable]
public class UIStatsDictionaryElement : UIDictionaryElement
{
	#region MonoBehaviour
	
	[SerializeField] private StatDescriptor.Type statType;
	#endregion
	
	public override int Type 
	{ 
		get { return (int)statType;}
	}
}
