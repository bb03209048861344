using UnityEngine;

/// <summary>
/// Armed animation settings
/// </summary>
public class ArmedBuildingSkinnedAnimationSettings : ScriptableObject {
    /// <summary>
    /// The name of the attack animation
    /// </summary>
    [SerializeField]
    private string attackAnimName;
    /// <summary>
    /// The name of the idle animation
    /// </summary>
    [SerializeField]
    private string idleAnimName;

    /// <summary>
    /// Gets name of attack anim
    /// </summary>
    /// <value>The name of the attack animation.</value>
    public string AttackAnimName { get { return attackAnimName; } }

    /// <summary>
    /// Gets name of idle anim
    /// </summary>
    /// <value>The name of the idle animation.</value>
    public string IdleAnimName { get { return idleAnimName; } }
}
