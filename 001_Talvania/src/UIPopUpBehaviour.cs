using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the windows of the scene that are open, so only one is open at a time: a window that opens
/// closes the others, unless they must stay open (AlwaysOpen). RemoveAll closes them all.
/// </summary>
public class UIPopUpBehaviour : MonoBehaviour
{
	private List<UIPopUpBase> popUps = new List<UIPopUpBase>();

	public void Add(UIPopUpBase popUp)
	{
		foreach (UIPopUpBase other in popUps.ToArray())
		{
			if (other != popUp && other != null && other.IsVisible && !other.AlwaysOpen)
			{
				other.Close();
			}
		}
		popUps.RemoveAll(other => other == null || (other != popUp && !other.IsVisible));
		if (!popUps.Contains(popUp))
		{
			popUps.Add(popUp);
		}
	}

	public void RemoveAll()
	{
		foreach (UIPopUpBase popUp in popUps.ToArray())
		{
			if (popUp != null)
			{
				popUp.CloseAll();
			}
		}
		popUps.Clear();
	}
}
