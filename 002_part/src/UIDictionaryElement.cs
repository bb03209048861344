/*
 * Base for inspector entries that pair a type id with an icon id and localized text; subclasses
 * supply Type.
 */
using UnityEngine;

public abstract class UIDictionaryElement 
{
	#region MonoBehaviour

	[SerializeField] private string localizationKey;
	[SerializeField] private IconType icon;
	#endregion

	public abstract int Type { get; }

	public int IconID 
	{
		get { return (int)icon;}
	}

	public string Text
	{
		get
		{
			return UITools.GetLocalizedCopy(localizationKey);
		}
	}
}
