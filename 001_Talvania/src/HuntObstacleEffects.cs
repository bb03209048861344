using UnityEngine;

/// <summary>
/// The sounds of a hunt in the player's town.
/// </summary>
[System.Serializable]
public class HuntObstacleEffects
{
    [SerializeField]
    private AudioClip setTrapSound;

    /// <summary>
    /// Played from the trap once it is set on the town.
    /// </summary>
    public void PlaySetTrapSound(BasicObstacleInfo trap)
    {
        trap.audio.PlayOneShot(setTrapSound);
    }
}
