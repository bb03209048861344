using UnityEngine;

/// <summary>
/// Makes the object grow and shrink back, over and over, while it plays; stopped, it keeps its
/// first scale.
/// </summary>
public class UIScalePingPongAnimation : MonoBehaviour
{
	[SerializeField]
	private float minScale = 1f;
	[SerializeField]
	private float maxScale = 1.2f;
	[SerializeField]
	private float durationInSeconds = 0.5f;

	private Vector3 originalScale;
	private bool isPlaying;
	private float elapsedTime;

	private void Awake()
	{
		originalScale = transform.localScale;
	}

	public void Play()
	{
		isPlaying = true;
		elapsedTime = 0f;
	}

	public void Stop()
	{
		isPlaying = false;
		transform.localScale = originalScale;
	}

	private void Update()
	{
		if (!isPlaying)
		{
			return;
		}
		elapsedTime += Time.deltaTime;
		float progress = durationInSeconds > 0f ? Mathf.PingPong(elapsedTime / durationInSeconds, 1f) : 0f;
		transform.localScale = originalScale * Mathf.Lerp(minScale, maxScale, progress);
	}
}
