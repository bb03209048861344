using UnityEngine;

/// <summary>
/// Creates a town's troops from the prefab of their subtype, which each town looks up its own way.
/// </summary>
public abstract class TroopInstantiatorAtTownBase
{
    protected abstract TroopAtTownBase GetPrefab(int subtype);

    /// <summary>
    /// A new troop of the subtype at the position; null when the town has no prefab for it.
    /// </summary>
    public TroopAtTownBase Instantiate(int subtype, Vector3 position)
    {
        TroopAtTownBase prefab = GetPrefab(subtype);
        if (prefab == null)
        {
            Debug.LogWarning("No troop prefab for subtype " + subtype);
            return null;
        }

        TroopAtTownBase troop = Object.Instantiate(prefab) as TroopAtTownBase;
        troop.transform.position = position;
        return troop;
    }
}
