using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The breeding tunnel's effect when an egg is bred: its particles and sound. The end is reported
/// after the effect's duration; the particles keep going until DisableInterpolation.
/// </summary>
public class BreedEffect : MonoBehaviour
{
	[SerializeField] private ParticleSystem particles;
	[SerializeField] private AudioClip sound;
	[SerializeField] private float duration = 2f;

	public void Play(AudioSource audioSource, Action onEndEffect)
	{
		if (particles != null)
		{
			particles.Play();
		}
		MainConfigBase.Instance.PlayOneShotAudioClip(audioSource, sound);
		StartCoroutine(WaitForEnd(onEndEffect));
	}

	private IEnumerator WaitForEnd(Action onEndEffect)
	{
		yield return new WaitForSeconds(duration);
		if (onEndEffect != null)
		{
			onEndEffect();
		}
	}

	public void DisableInterpolation()
	{
		if (particles != null)
		{
			particles.Stop();
		}
	}
}
