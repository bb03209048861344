/*
 * Asset that spawns villagers by drawing prefabs at random from an inspector-assigned list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VillagerInstantiator : ScriptableObject
{
    [SerializeField]
    private List<Villager> prefabs = new List<Villager>();

    public void Instantiate(int count)
    {
        if (prefabs.Count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                // The int overload excludes the upper bound, so choose spans 0..Count-1; the same
                // prefab can be picked repeatedly.
                int choose = Random.Range(0, prefabs.Count);
                Instantiate(prefabs[choose]);
            }
        }
        else
        {
            // With no prefabs, a zero or negative count spawns nothing and logs nothing.
            if (count > 0)
            {
                Debug.LogWarning("No villager prefabs assigned.");
            }
        }
    }
}
