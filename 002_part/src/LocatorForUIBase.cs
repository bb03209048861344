/*
 * Base for UI service locators, with two Type-keyed dictionaries: one for prefabs and one for
 * created instances. GetService returns the cached instance; if there is none, it clones the
 * registered prefab under the stored parent and caches the clone. An unregistered type logs a
 * warning and gives null. Subclasses fill the prefab map in Initialize and pre-create instances in
 * InstantiateServices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class LocatorForUIBase : IServiceLocator
{
    protected IDictionary<object, object> servicesPrefab;
    protected IDictionary<object, object> servicesInstance;
    private Transform parent;

    public virtual void Initialize(Transform parent)
    {
        this.parent = parent;
        servicesInstance = new Dictionary<object, object>();
        servicesPrefab = new Dictionary<object, object>();
    }

    public T GetService<T>() where T : MonoBehaviour
    {
        try
        {
            // Requires Initialize first. Without it servicesInstance is null, and the resulting
            // NullReferenceException is not caught.
            return (T)servicesInstance[typeof(T)];
        }
        catch (KeyNotFoundException)
        {
            return TryGetInstance<T>();
        }
    }

    protected T TryGetInstance<T>() where T : MonoBehaviour
    {
        T instance = GetInstance<T>();

        if(instance == null)
        {
            Debug.LogWarning("The requested service is not registered");
        }
        else
        {
            // A null result is not cached, so each later request for that type tries again.
            servicesInstance.Add(typeof(T), instance);
        }

        return instance;
    }

    protected T GetInstance<T>() where T : MonoBehaviour
    {
        try
        {
            T serviceInstance = (T)servicesPrefab[typeof(T)];
            // Each call makes a new copy; only the instance cache in GetService prevents
            // duplicates.
            T instance = UnityEngine.Object.Instantiate(serviceInstance) as T;
            instance.transform.parent = parent;
            return instance;
        }
        catch (KeyNotFoundException)
        {
            Debug.LogWarning("The requested service is not registered");
            return null;
        }
    }

    protected T Find<T>() where T : MonoBehaviour
    {
        // Returns the single scene object of type T, or null when there is none, and throws when
        // more than one exists.
        var objs = UnityEngine.Object.FindObjectsOfType<T>();
        if (objs.Length > 1)
            throw new UnityException("Found more than one object");
        if (objs.Length == 1)
            return objs[0];
        return null;
    }

    public abstract void InstantiateServices();
}
