using UnityEngine;

/// <summary>
/// The game's configuration object, alive through every scene. It keeps the player's sound
/// choices between runs and plays sounds and music only when they are on.
/// </summary>
public class MainConfigBase : MonoBehaviour
{
	private const string SFX_VOLUME_KEY = "SFXVolume";
	private const string MUSIC_VOLUME_KEY = "MusicVolume";

	private AudioSource musicAudioSource;

	public static MainConfigBase Instance { get; private set; }

	public bool AudioConfigHasSFXVolume
	{
		get { return PlayerPrefs.GetInt(SFX_VOLUME_KEY, 1) == 1; }
	}

	public bool AudioConfigHasMusicVolume
	{
		get { return PlayerPrefs.GetInt(MUSIC_VOLUME_KEY, 1) == 1; }
	}

	/// <summary>
	/// Only the first instance is kept, and it lives through scene loads.
	/// </summary>
	protected virtual void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	public void ChangeSFXState()
	{
		PlayerPrefs.SetInt(SFX_VOLUME_KEY, AudioConfigHasSFXVolume ? 0 : 1);
		PlayerPrefs.Save();
	}

	public void ChangeMusicPlaybackState()
	{
		PlayerPrefs.SetInt(MUSIC_VOLUME_KEY, AudioConfigHasMusicVolume ? 0 : 1);
		PlayerPrefs.Save();
		ApplyMusicState();
	}

	/// <summary>
	/// The scene's music source. It plays now if music is on.
	/// </summary>
	public void SetMusicAudioSource(AudioSource audioSource)
	{
		musicAudioSource = audioSource;
		ApplyMusicState();
	}

	public void PlayOneShotAudioClip(AudioSource audioSource, AudioClip clip)
	{
		if (AudioConfigHasSFXVolume)
		{
			audioSource.PlayOneShot(clip);
		}
	}

	public void PlayAudioSource(AudioSource audioSource)
	{
		if (AudioConfigHasSFXVolume)
		{
			audioSource.Play();
		}
	}

	private void ApplyMusicState()
	{
		if (musicAudioSource == null)
		{
			return;
		}
		if (AudioConfigHasMusicVolume)
		{
			if (!musicAudioSource.isPlaying)
			{
				musicAudioSource.Play();
			}
		}
		else
		{
			musicAudioSource.Stop();
		}
	}
}
