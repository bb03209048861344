using UnityEngine;

/// <summary>
/// Fades the object's material out, from the color it was set up with to transparent. Stopping the
/// fade gives the material its full color back.
/// </summary>
public class Fade : MonoBehaviour
{
	[SerializeField]
	private float durationInSeconds = 0.5f;

	private Color color = Color.white;
	private float elapsedTime;

	public bool IsFadingOut { get; private set; }

	public void SetUp(Color color)
	{
		this.color = color;
	}

	public void StartFade()
	{
		elapsedTime = 0f;
		IsFadingOut = true;
	}

	public void StopFade()
	{
		IsFadingOut = false;
		renderer.material.color = color;
	}

	private void Update()
	{
		if (!IsFadingOut)
		{
			return;
		}
		elapsedTime += Time.deltaTime;
		float alpha = durationInSeconds > 0f ? Mathf.Clamp01(1f - elapsedTime / durationInSeconds) : 0f;
		Color faded = color;
		faded.a = color.a * alpha;
		renderer.material.color = faded;
		if (alpha <= 0f)
		{
			IsFadingOut = false;
		}
	}
}
