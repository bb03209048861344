using UnityEngine;

/// <summary>
/// Copies a text to the device's clipboard, for the player to paste elsewhere.
/// </summary>
public static class TextClipboard
{
	public static void SetText(string text)
	{
		GUIUtility.systemCopyBuffer = text;
	}
}
