using UnityEngine;

/// <summary>
/// The player's account on this device. The user id is kept between runs; an empty or "-1" id
/// means the device has no account yet.
/// </summary>
public class SessionInformation : MonoBehaviour
{
	private const string USER_ID_KEY = "UserId";

	public static SessionInformation Instance { get; private set; }

	public string UserId
	{
		get { return PlayerPrefs.GetString(USER_ID_KEY, string.Empty); }
	}

	public string UserName { get; protected set; }

	public PlayerShield Shield { get; private set; } = new PlayerShield();

	/// <summary>
	/// Only the first instance is kept, and it lives through scene loads.
	/// </summary>
	protected virtual void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			UserName = string.Empty;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	public void SetUserId(string userId)
	{
		PlayerPrefs.SetString(USER_ID_KEY, userId);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The name the player gives before the account is made; the account is made with it.
	/// </summary>
	public void SetUserName(string userName)
	{
		UserName = userName;
	}
}
