/*
 * Debug tab whose visibility toggles its GameObject and which draws debugContent in a 200 by 100
 * box cornered at screen centre.
 */
using UnityEngine;

public class UIDemoTabContent : MonoBehaviour, IUITabContent
{
	[SerializeField] string debugContent;	
	
	#region Properties
	
	public bool IsVisible
	{
		get
		{
			return gameObject.activeSelf;
		}
		set 
		{
			gameObject.SetActive(value);
		}
	}
	#endregion
	
	#region Unity Engine
	
	void OnGUI()
	{
		GUI.Box(new Rect (Screen.width / 2, Screen.height/2, 200, 100), debugContent);
	}
		
	#endregion
}
