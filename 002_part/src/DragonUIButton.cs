/*
 * Switches between an enabled and a disabled background sprite and sets the component's enabled
 * flag to match; both sprite references must be assigned.
 */
using UnityEngine;

public class DragonUIButton : UIButtonBase
{
	#region MonoBehaviour

	[SerializeField] private SimpleSprite enableBg;
	[SerializeField] private SimpleSprite disableBg;
	#endregion

	public void Enable()
	{
		enableBg.gameObject.SetActive(true);
		disableBg.gameObject.SetActive(false);
		this.enabled = true;
	}

	public void Disable()
	{
		enableBg.gameObject.SetActive(false);
		disableBg.gameObject.SetActive(true);
		this.enabled = false;
	}
}
