/*
 * ScriptableObject that holds one steal particle prefab per resource type, looked up by an integer
 * cast to ResourceType.
 */
using System;
using UnityEngine;

[Serializable]
public class StealResourceEffects : ScriptableObject, IStealResourceEffects
{
	[SerializeField] ParticleSystem ironParticlePrefab;
	[SerializeField] ParticleSystem lumberParticlePrefab;
	[SerializeField] ParticleSystem brightsteelParticlePrefab;
	
	public ParticleSystem GetParticlePrefab(int resourceType)
	{
		switch((ResourceType)resourceType)
		{
		case ResourceType.Iron:
			return ironParticlePrefab;
		case ResourceType.Lumber:
			return lumberParticlePrefab;
		case ResourceType.Brightsteel:
			return brightsteelParticlePrefab;
		}
		
		// Any resource type other than iron, lumber or brightsteel falls through the switch and
		// yields null.
		return null;
	}
}
