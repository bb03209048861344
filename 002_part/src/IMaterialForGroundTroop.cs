/// <summary>
/// A ground troop prefab as the troop assets see it: it puts the material of a level in the cache.
/// </summary>
public interface IMaterialForGroundTroop
{
    void AddMaterialToCache(TroopMaterials materialCache, int level);
}
