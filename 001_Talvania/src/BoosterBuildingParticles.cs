using UnityEngine;

/// <summary>
/// Booster particles
/// </summary>
[System.Serializable]
public class BoosterBuildingParticles {
    /// <summary>
    /// Particle settings
    /// </summary>
    [SerializeField]
    private BoosterBuildingParticlesSettings settings;
    /// <summary>
    /// Instance of boost building particles
    /// </summary>
    private ParticleSystem boostParticles;

    /// <summary>
    /// Sets the boost particle.
    /// </summary>
    /// <param name="parentTransform">Parent transform.</param>
    public void SetBoostParticle (Transform parentTransform) {
        if (settings.BoostParticlesPrefab != null) {
            // One instance is added to the pool before it is taken out, so GetInstance has
            // something to return.
            TownManager.Instance.ResourcePool.AddResource(settings.BoostParticlesPrefab, 1);
            boostParticles = (ParticleSystem)TownManager.Instance.ResourcePool.GetInstance(settings.BoostParticlesPrefab);
            // Parenting makes the particles move and turn with the building.
            boostParticles.transform.parent = parentTransform;
            // The offset is along the parent's local up; for example, an offset of 2 puts the
            // particles 2 units above the building's origin.
            boostParticles.transform.localPosition = Vector3.zero + Vector3.up * settings.OffsetBoostParticles;
        }
    }

    /// <summary>
    /// Sets the active state of particles
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetActiveParticles(bool isActive) {
        // SetActive is called only when the state actually changes; calls made before
        // SetBoostParticle, or with no prefab, do nothing.
        if (boostParticles != null && boostParticles.transform.gameObject.activeSelf != isActive) {
            boostParticles.transform.gameObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Frees the booster particle.
    /// </summary>
    public void FreeBoostParticle() {
        // Only returns an instance that was created. The field is not cleared afterwards, so
        // SetActiveParticles can still reach the returned instance.
        if (boostParticles != null && settings.BoostParticlesPrefab != null) {
            TownManager.Instance.ResourcePool.FreeInstance(settings.BoostParticlesPrefab, boostParticles);
        }
    }
}
