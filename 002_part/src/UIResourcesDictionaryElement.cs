/*
 * Dictionary entry whose Type is the inspector-chosen ResourceType as an int.
 */
using UnityEngine;

[System.Serializable]
public class UIResourcesDictionaryElement : UIDictionaryElement 
{
	#region MonoBehaviour

	[SerializeField] private ResourceType resource;
	#endregion

	public override int Type 
	{
		get { return (int)resource;}
	}
}
