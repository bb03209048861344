using UnityEngine;

/// <summary>
/// Plays the interface's sounds through the audio source of its object; one is added if there is
/// none. soundsByType holds a clip for each UISoundType, in the enum's order.
/// </summary>
public class UISoundPlayer : MonoBehaviour
{
    [SerializeField]
    private AudioClip[] soundsByType = new AudioClip[0];

    private AudioSource Source
    {
        get
        {
            AudioSource source = audio;
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            return source;
        }
    }

    /// <summary>
    /// A null clip plays nothing.
    /// </summary>
    public void PlayClip(AudioClip clip)
    {
        if (clip != null)
        {
            Source.PlayOneShot(clip);
        }
    }

    public void PlaySound(UISoundType type)
    {
        int index = (int)type;
        if (index < soundsByType.Length)
        {
            PlayClip(soundsByType[index]);
        }
    }
}
