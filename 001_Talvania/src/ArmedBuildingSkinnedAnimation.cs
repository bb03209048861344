using System;
using UnityEngine;

/// <summary>
/// The attack and idle animations of an armed building's model, named in its settings.
/// </summary>
[Serializable]
public class ArmedBuildingSkinnedAnimation
{
    [SerializeField]
    private ArmedBuildingSkinnedAnimationSettings settings;

    private Animation animation;

    /// <summary>
    /// Finds the model's animation; a building without one, or without settings, plays nothing.
    /// </summary>
    public void Initialize(GameObject building)
    {
        animation = building.GetComponentInChildren<Animation>();
        PlayIdleAnim();
    }

    /// <summary>
    /// Plays the attack animation from its start.
    /// </summary>
    public void PlayEffectActivationAnim()
    {
        if (animation == null || settings == null || string.IsNullOrEmpty(settings.AttackAnimName))
        {
            return;
        }
        animation.Stop();
        animation.Play(settings.AttackAnimName);
    }

    private void PlayIdleAnim()
    {
        if (animation != null && settings != null && !string.IsNullOrEmpty(settings.IdleAnimName))
        {
            animation.Play(settings.IdleAnimName);
        }
    }
}
