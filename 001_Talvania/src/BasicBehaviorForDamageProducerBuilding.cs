using UnityEngine;

/// <summary>
/// Basic building AI
/// </summary>
[System.Serializable]
public class BasicBehaviorForDamageProducerBuilding : BasicBehaviorForArmedDefensiveBuilding {

    /// <summary>
    /// Gets the basic armed building information.
    /// </summary>
    /// <value>The basic armed building information.</value>
    public BasicDamageProducerBuildingInfo BasicArmedBuildingInfo {
        // Null when the info is not a BasicDamageProducerBuildingInfo, and the interval getter
        // below would then throw.
        get { return BasicDefensiveBuildingInfo as BasicDamageProducerBuildingInfo; }
    }
    /// <summary>
    /// Gets the effect interval.
    /// </summary>
    /// <value>The effect interval in seconds.</value>
    protected override float EffectActivationIntervalInSeconds {
        // Read on every shot, so a change to the attack interval takes effect from the next
        // activation.
        get { return BasicArmedBuildingInfo.AttackIntervalInSeconds; }
    }
}
