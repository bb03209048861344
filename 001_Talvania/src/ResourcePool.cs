using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps instances of prefabs (particles, projectiles, effects) made in advance, so the raid takes
/// them and gives them back instead of instantiating and destroying them. An instance that is
/// free is inactive under the pool.
/// </summary>
public class ResourcePool : MonoBehaviour
{
    private Dictionary<Object, List<Object>> freeInstances = new Dictionary<Object, List<Object>>();
    private Dictionary<Object, int> instanceCounts = new Dictionary<Object, int>();

    /// <summary>
    /// Makes sure the pool holds at least amount instances of the prefab in all; a second call
    /// with a smaller amount adds nothing.
    /// </summary>
    public void AddResource(Object prefab, int amount)
    {
        if (prefab == null)
        {
            return;
        }
        int count;
        instanceCounts.TryGetValue(prefab, out count);
        for (int i = count; i < amount; i++)
        {
            GetFreeList(prefab).Add(CreateInstance(prefab));
        }
    }

    /// <summary>
    /// A free instance of the prefab, active; a new one when none is free.
    /// </summary>
    public T GetInstance<T>(T prefab) where T : Object
    {
        List<Object> free = GetFreeList(prefab);
        Object instance;
        if (free.Count > 0)
        {
            instance = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
        }
        else
        {
            instance = CreateInstance(prefab);
        }
        SetActive(instance, true);
        return (T)instance;
    }

    public GameObject GetInstance(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject instance = GetInstance<GameObject>(prefab);
        instance.transform.position = position;
        instance.transform.rotation = rotation;
        return instance;
    }

    public void FreeInstance(Object prefab, Object instance)
    {
        if (instance == null)
        {
            return;
        }
        SetActive(instance, false);
        List<Object> free = GetFreeList(prefab);
        if (!free.Contains(instance))
        {
            free.Add(instance);
        }
    }

    /// <summary>
    /// Gives the instance back after delay seconds.
    /// </summary>
    public void FreeInstance(Object prefab, Object instance, float delay)
    {
        if (delay <= 0)
        {
            FreeInstance(prefab, instance);
        }
        else
        {
            StartCoroutine(FreeInstanceAfterDelay(prefab, instance, delay));
        }
    }

    /// <summary>
    /// Plays an instance of the particles at a position and gives it back when they have run for
    /// their duration. Returns the instance, or null without a prefab.
    /// </summary>
    public ParticleSystem SpawnParticles(ParticleSystem prefab, Vector3 position)
    {
        if (prefab == null)
        {
            return null;
        }
        ParticleSystem particles = GetInstance(prefab);
        particles.transform.position = position;
        particles.Play(true);
        FreeInstance(prefab, particles, prefab.duration + prefab.startLifetime);
        return particles;
    }

    private IEnumerator FreeInstanceAfterDelay(Object prefab, Object instance, float delay)
    {
        yield return new WaitForSeconds(delay);
        FreeInstance(prefab, instance);
    }

    private List<Object> GetFreeList(Object prefab)
    {
        List<Object> free;
        if (!freeInstances.TryGetValue(prefab, out free))
        {
            free = new List<Object>();
            freeInstances.Add(prefab, free);
            instanceCounts.Add(prefab, 0);
        }
        return free;
    }

    private Object CreateInstance(Object prefab)
    {
        Object instance = Instantiate(prefab);
        instanceCounts[prefab] = instanceCounts[prefab] + 1;
        GameObject instanceObject = GetGameObject(instance);
        if (instanceObject != null)
        {
            instanceObject.transform.parent = transform;
        }
        SetActive(instance, false);
        return instance;
    }

    private static GameObject GetGameObject(Object instance)
    {
        GameObject instanceObject = instance as GameObject;
        if (instanceObject == null && instance is Component)
        {
            instanceObject = ((Component)instance).gameObject;
        }
        return instanceObject;
    }

    private static void SetActive(Object instance, bool active)
    {
        GameObject instanceObject = GetGameObject(instance);
        if (instanceObject != null)
        {
            instanceObject.SetActive(active);
        }
    }
}
