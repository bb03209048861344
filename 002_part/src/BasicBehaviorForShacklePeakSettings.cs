/*
 * Holds the trap sound and particle prefab used by BasicBehaviorForShacklePeak, as a
 * ScriptableObject asset whose fields are set in the inspector.
 */
using UnityEngine;

public class BasicBehaviorForShacklePeakSettings : ScriptableObject 
{
	[SerializeField]
	private AudioClip dragonTrappedSound;

    [SerializeField]
    private ParticleSystem dragonTrappedParticlesPrefab;

    public AudioClip DragonTrappedSound
    {
        get { return dragonTrappedSound; }
    }

    public ParticleSystem DragonTrappedParticlesPrefab
    {
        get { return dragonTrappedParticlesPrefab; }
    }
}
