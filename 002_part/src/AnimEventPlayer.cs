/*
 * Handles animation events on this object. It plays a clip through the configured AudioSource,
 * starts the particle system at the given index together with its children, and relays damage and
 * heal moments to DidDamage or Healed when they are assigned.
 */
using System;
using UnityEngine;

public class AnimEventPlayer : MonoBehaviour
{
	#region Private
	[SerializeField]
	private AudioSource audioSource;
	[SerializeField]
	private ParticleSystem[] particles;
	#endregion

	#region Calls From Anim Events
	private void PlaySound(AudioClip clip)
	{
		MainConfig.Instance.PlayOneShotAudioClip(audioSource, clip);
	}
	private void PlayParticles(int index)
	{
		particles[index].Play(true);
	}
	private void DoDamage()
	{
		if (DidDamage != null)
		{
			DidDamage();
		}
	}
	private void Heal()
	{
		if (Healed != null)
		{
			Healed();
		}
	}
	#endregion

	public Action DidDamage;
	public Action Healed;
}
