using UnityEngine;

/// <summary>
/// Settings for booster particles
/// </summary>
public class BoosterBuildingParticlesSettings : ScriptableObject {
    /// <summary>
    /// The boost particles prefab
    /// </summary>
    [SerializeField]
    private ParticleSystem boostParticlesPrefab;
    /// <summary>
    /// The offset boost particles
    /// </summary>
    [SerializeField]
    private float offsetBoostParticles;

    /// <summary>
    /// Gets the boost particles prefab.
    /// </summary>
    /// <value>The boost particles prefab.</value>
    public ParticleSystem BoostParticlesPrefab {
        // May be left empty, in which case the building shows no boost particles.
        get { return boostParticlesPrefab; }
    }
    /// <summary>
    /// Gets the offset boost particles.
    /// </summary>
    /// <value>The offset boost particles.</value>
    public float OffsetBoostParticles {
        // Height in local units above the parent building's origin where the particles are placed.
        get { return offsetBoostParticles; }
    }
}
