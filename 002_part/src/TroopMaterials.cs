using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The material of each troop subtype in a raid, chosen for the level the raid brings it at and
/// shared by all its instances.
/// </summary>
public class TroopMaterials
{
    private Dictionary<TroopSubtype, Material> materials = new Dictionary<TroopSubtype, Material>();

    /// <summary>
    /// A later material for the same subtype replaces the earlier one.
    /// </summary>
    public void SetMaterial(TroopSubtype subtype, Material material)
    {
        materials[subtype] = material;
    }

    /// <summary>
    /// Null for a subtype with no material cached.
    /// </summary>
    public Material GetMaterial(TroopSubtype subtype)
    {
        Material material;
        materials.TryGetValue(subtype, out material);
        return material;
    }
}
