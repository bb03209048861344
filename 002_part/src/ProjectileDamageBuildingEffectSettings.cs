/*
 * Inspector settings for projectile effects: the wait before firing, the start offset from the
 * building, the splash radius in tiles (zero or below means single-target damage), and how many
 * projectiles to pre-pool, which defaults to two.
 */
using UnityEngine;

public class ProjectileDamageBuildingEffectSettings : ArmedBuildingEffectSettings
{
    [SerializeField]
    protected float projectileDelay;

    [SerializeField]
    protected Vector3 projectileStartPositionOffset;

    [SerializeField]
    protected int projectileDamageRadiusInTiles; //Zero radius desactivate damage radius

    [SerializeField]
    protected int prefabAmountInPool = 2;

    public float ProjectileDelay
    {
        get { return projectileDelay; }
    }

    public Vector3 ProjectileStartPositionOffset
    {
        get { return projectileStartPositionOffset; }
    }

    public int ProjectileDamageRadiusInTiles
    {
        get { return projectileDamageRadiusInTiles; }
    }

    public int PrefabAmountInPool
    {
        get { return prefabAmountInPool; }
    }
}
