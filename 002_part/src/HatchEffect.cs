using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A nest's effect when its egg hatches: particles and sound at the egg; the end is reported after
/// the effect's duration.
/// </summary>
public class HatchEffect : MonoBehaviour
{
	[SerializeField] private ParticleSystem particles;
	[SerializeField] private AudioClip sound;
	[SerializeField] private float duration = 1.5f;

	public void Play(DragonEgg egg, AudioSource audioSource, Action onEndEffect)
	{
		if (particles != null)
		{
			particles.transform.position = egg.transform.position;
			particles.Play();
		}
		MainConfigBase.Instance.PlayOneShotAudioClip(audioSource, sound);
		StartCoroutine(WaitForEnd(egg, onEndEffect));
	}

	private IEnumerator WaitForEnd(DragonEgg egg, Action onEndEffect)
	{
		yield return new WaitForSeconds(duration);
		if (onEndEffect != null)
		{
			onEndEffect();
		}
	}
}
