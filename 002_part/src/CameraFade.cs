/*
 * Draws a full-screen colour overlay through IMGUI and fades it linearly between two colours.
 * StartFade sets the start colour and a per-second rate, then enables the component. OnGUI steps
 * the colour on each call, paints a 1x1 texture stretched over the screen, and disables the
 * component once the overlay is transparent and at its target.
 */
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	#region Private
	[NonSerialized]
	private Texture2D fadeTexture;
	[NonSerialized]
	private GUIStyle backgroundStyle = new GUIStyle();
	[NonSerialized]
	private Color currentScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	[NonSerialized]
	private Color targetScreenOverlayColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	[NonSerialized]
	private Color colorChangePerSecond = new Color(0.0f, 0.0f, 0.0f, 0.0f);
	[NonSerialized]
	private int guiDepth = -1000;
	#endregion

	void Awake()
	{
		useGUILayout = false;
		fadeTexture = new Texture2D(1, 1);
		backgroundStyle.normal.background = fadeTexture;
		// Starts disabled, so OnGUI does nothing until StartFade is called.
		enabled = false;
	}

	void OnGUI()
	{
		if (currentScreenOverlayColor != targetScreenOverlayColor)
		{
			// The largest channel gap decides when to snap to the target.
			float deltaColor = Mathf.Max(Mathf.Abs(currentScreenOverlayColor.r - targetScreenOverlayColor.r), Mathf.Abs(currentScreenOverlayColor.g - targetScreenOverlayColor.g), Mathf.Abs(currentScreenOverlayColor.b - targetScreenOverlayColor.b), Mathf.Abs(currentScreenOverlayColor.a - targetScreenOverlayColor.a));
			// The step is the fastest channel rate times deltaTime. For example, alpha 0 to 1 over
			// 2 s gives 0.5 per second; at deltaTime 0.02 the step is 0.01, so at alpha 0.995 the
			// gap of 0.005 snaps straight to 1.
			float deltaChange = Mathf.Max(Mathf.Abs(colorChangePerSecond.r), Mathf.Abs(colorChangePerSecond.g), Mathf.Abs(colorChangePerSecond.b), Mathf.Abs(colorChangePerSecond.a)) * Time.deltaTime;
			if (deltaColor < deltaChange || Time.deltaTime < 0.0001f) // very small Time.deltaTime causes flickering so it is handled as if it was too low
			{
				SetScreenOverlayColor(targetScreenOverlayColor);
				colorChangePerSecond = new Color(0.0f, 0.0f, 0.0f, 0.0f);
			}
			else
			{
				SetScreenOverlayColor(currentScreenOverlayColor + (colorChangePerSecond * Time.deltaTime));
			}
		}

		if (currentScreenOverlayColor.a > 0.01f)
		{
			int oldDepth = GUI.depth;
			// A low GUI.depth draws this label above other GUI. The old depth is restored so later
			// OnGUI code is unaffected.
			GUI.depth = guiDepth;
			GUI.Label(new Rect((-10), (-10), (Screen.width + 10), (Screen.height + 10)), fadeTexture, backgroundStyle);
			GUI.depth = oldDepth;
		}
		else if (currentScreenOverlayColor == targetScreenOverlayColor)
		{
			enabled = false;
		}
	}

	void SetScreenOverlayColor(Color newScreenOverlayColor)
	{
		currentScreenOverlayColor = newScreenOverlayColor;
		fadeTexture.SetPixel(0, 0, currentScreenOverlayColor);
		// Apply uploads the changed pixel so the drawn texture shows the new colour.
		fadeTexture.Apply();
	}

	public void StartFade(Color initialColor, Color finalColor, float fadeDuration)
	{
		// A zero or negative duration sets the final colour at once, with no stepping.
		if (fadeDuration <= 0.0f)
		{
			SetScreenOverlayColor(finalColor);
			targetScreenOverlayColor = finalColor;
			colorChangePerSecond = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		}
		else
		{
			SetScreenOverlayColor(initialColor);
			targetScreenOverlayColor = finalColor;
			colorChangePerSecond = (targetScreenOverlayColor - currentScreenOverlayColor) / fadeDuration;
		}
		enabled = true;
	}
}
