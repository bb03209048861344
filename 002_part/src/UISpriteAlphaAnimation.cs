using UnityEngine;

/// <summary>
/// Makes a sprite glow: while playing, its alpha goes from minAlpha to maxAlpha and back, once
/// every period. Stopping leaves the sprite at maxAlpha.
/// </summary>
public class UISpriteAlphaAnimation : MonoBehaviour
{
	[SerializeField]
	private SpriteRoot sprite;

	[SerializeField]
	private float minAlpha = 0f;

	[SerializeField]
	private float maxAlpha = 1f;

	[SerializeField]
	private float periodInSeconds = 1f;

	private bool isPlaying;
	private float startTime;

	public void Play()
	{
		isPlaying = true;
		startTime = Time.time;
	}

	public void Stop()
	{
		isPlaying = false;
		SetAlpha(maxAlpha);
	}

	private void Update()
	{
		if (isPlaying)
		{
			float t = Mathf.PingPong((Time.time - startTime) * 2f / periodInSeconds, 1f);
			SetAlpha(Mathf.Lerp(minAlpha, maxAlpha, t));
		}
	}

	private void SetAlpha(float alpha)
	{
		Color color = sprite.color;
		color.a = alpha;
		sprite.SetColor(color);
	}
}
