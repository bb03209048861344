using UnityEngine;

/// <summary>
/// Level settings of a defensive building that does damage: its damage per second and how often it
/// attacks.
/// </summary>
public abstract class BasicDamageProducerBuildingInfo : BasicDefensiveBuildingInfo
{
    [SerializeField]
    private int inflictedDamagePerSecond;

    [SerializeField]
    private float attackIntervalInSeconds = 1f;

    public int InflictedDamagePerSecond { get { return inflictedDamagePerSecond; } }

    public float AttackIntervalInSeconds { get { return attackIntervalInSeconds; } }

    /// <summary>
    /// Damage of one attack: 40 per second every 1.5 seconds gives 60.
    /// </summary>
    public int DamagePerAttack
    {
        get { return Mathf.RoundToInt(inflictedDamagePerSecond * attackIntervalInSeconds); }
    }
}
