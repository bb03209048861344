/*
 * Pooled object attached to a unit. Activate parents it to the given transform at zero offset and
 * rotation, and plays the activation particles.
 */
using UnityEngine;

public class MorphedElement : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem activationParticlePrefab;

    public void Activate (Transform parent, float duration)
    {
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        TownManager.Instance.ResourcePool.SpawnParticles(activationParticlePrefab, transform.position);
        // The same particles play again 0.1 seconds before the duration ends, so a duration of 5
        // fires them at 4.9 seconds. Invoke finds the method by its name.
        Invoke(Helpers.NameOf(PlayEndingParticles), duration - 0.1f);
    }

    private void PlayEndingParticles ()
    {
        TownManager.Instance.ResourcePool.SpawnParticles(activationParticlePrefab, transform.position);
    }

    public void AddPrefabsToResourcePool()
    {
        TownManager.Instance.ResourcePool.AddResource(activationParticlePrefab, 1);
    }
}
