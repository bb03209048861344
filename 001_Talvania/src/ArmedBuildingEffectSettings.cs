using UnityEngine;

/// <summary>
/// Keeps common settings for all instances of ArmedBuildingEffect
/// </summary>
public class ArmedBuildingEffectSettings : ScriptableObject {
    /// <summary>
    /// Audio clip that is played when effect is activated
    /// </summary>
    [SerializeField]
    private AudioClip activationSound;
    /// <summary>
    /// Particles that are played on parent building when effect is activated
    /// </summary>
    [SerializeField]
    private ParticleSystem activationParticlesAtBuilding;
    /// <summary>
    /// Particles that are played on target when effect is activated
    /// </summary>
    [SerializeField]
    private ParticleSystem activationParticlesAtTarget;
    /// <summary>
    /// The effect delay in seconds
    /// </summary>
    [SerializeField]
    private float effectDelayAfterActivationInSeconds;

    /// <summary>
    /// Gets the activation sound.
    /// </summary>
    /// <value>The activation sound.</value>
    public AudioClip ActivationSound { get { return activationSound; } }
    /// <summary>
    /// Gets the activation particles at building.
    /// </summary>
    /// <value>The activation particles at building.</value>
    public ParticleSystem ActivationParticlesAtBuilding { get { return activationParticlesAtBuilding; } }
    /// <summary>
    /// Gets the activation particles at target.
    /// </summary>
    /// <value>The activation particles at target.</value>
    public ParticleSystem ActivationParticlesAtTarget { get { return activationParticlesAtTarget; } }
    /// <summary>
    /// Gets the effect delay after activation in seconds.
    /// </summary>
    /// <value>The effect delay after activation in seconds.</value>
    public float EffectDelayAfterActivationInSeconds {
        // Time in seconds between activation and the moment the effect is applied.
        get { return effectDelayAfterActivationInSeconds; }
    }
}
