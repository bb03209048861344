/*
 * Fills its own label with the subclass's level name at Start, so an overriding Awake must call
 * base.
 */
using UnityEngine;

public abstract class UIHUDSingleplayerSceneNameBase : MonoBehaviour
{
	
	private UILabel label;

	protected abstract string LevelName {get;}

	protected virtual void Awake ()
	{
		label = GetComponent<UILabel>();
	}
	
	void Start ()
	{
		label.Text = LevelName;
	}
}
