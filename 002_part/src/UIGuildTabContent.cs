/*
 * Base for guild tab panels. Visibility maps straight to the GameObject's active state, and a
 * helper draws a debug IMGUI button.
 */
using System;
using UnityEngine;

public abstract class UIGuildTabContent : MonoBehaviour, IUITabContent
{
    public virtual bool IsVisible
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
	
	protected void DrawDebugButton(string str, Action<IPressable> callback)
	{
		DrawDebugButton(str, callback, 0f);
	}

	protected void DrawDebugButton(string str, Action<IPressable> callback, float idx)
	{
		if (IsVisible)
		{
			float width = 100;
			float height = 50;
			float xPosition = Screen.width/2 - width/2;
			// Buttons are 100 by 50 and centred across the screen; idx moves them down from the
			// centre, so idx 1 starts 50 px lower.
			float yPosition = Screen.height/2 + idx*(height+0);
			Rect buttonRect = new Rect(xPosition, yPosition, width, height);
			if (GUI.Button(buttonRect, str))
			{
				callback(null);
			}
		}
	}
    
}
