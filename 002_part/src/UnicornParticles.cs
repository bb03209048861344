/*
 * Owns two looped particle systems for the unicorn ability: one attached to the unicorn at a
 * configured offset, and one moved onto the target at each activation. OnInitialized must run
 * before activation, and it leaves both stopped with the target effect inactive.
 */
using UnityEngine;

public class UnicornParticles
{
	private ParticleSystem loopedParticlesOnTarget;
	private ParticleSystem loopedParticlesOnUnicorn;

	public void ActivateParticles(Vector3 position)
	{
		loopedParticlesOnUnicorn.Play(true);
		// The target effect has no parent, so this is a world-space placement.
		loopedParticlesOnTarget.transform.position = position;
		loopedParticlesOnTarget.gameObject.SetActive(true);
		loopedParticlesOnTarget.Play(true);
	}	
	
	public void DesactiveParticles()
	{		
		loopedParticlesOnUnicorn.Stop(true);
		loopedParticlesOnTarget.gameObject.SetActive(false);
		loopedParticlesOnTarget.Stop(true);
	}

	public void OnInitialized(Transform parent, UnicornAbilitySettings settings)
	{
		loopedParticlesOnUnicorn = (ParticleSystem) MonoBehaviour.Instantiate(settings.PrefabLoopedParticlesOnUnicorn);
		loopedParticlesOnUnicorn.transform.parent = parent;
		loopedParticlesOnUnicorn.transform.localPosition = Vector3.zero + settings.OffsetParticlesOnUnicorn;
		loopedParticlesOnTarget = (ParticleSystem) MonoBehaviour.Instantiate(settings.PrefabForLoopedParticlesOnTarget); 
		DesactiveParticles ();
	}
}
