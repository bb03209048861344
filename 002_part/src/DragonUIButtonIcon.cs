/*
 * On Awake, sets the button's icon from the inspector-chosen iconType, unless there is no icon or
 * the type is INVALID.
 */
using UnityEngine;

[AddComponentMenu("UI/Icon Button")]
public class DragonUIButtonIcon : UIButtonIcon
{
	public IconType iconType;

	protected override void Awake()
	{
		base.Awake();
		if (icon && iconType != IconType.INVALID)
		{
			Setup((int)iconType);
		}
	}

}
