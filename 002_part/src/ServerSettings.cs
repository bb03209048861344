using UnityEngine;

/// <summary>
/// Where the game's server and its chat server are, and the times the client keeps with them.
/// Loaded from the ServerSettings asset in Resources.
/// </summary>
public class ServerSettings : ScriptableObject
{
	public const string ASSET_NAME = "ServerSettings";

	[SerializeField]
	private string currentEnvironment = string.Empty;

	[SerializeField]
	private string domain = string.Empty;

	[SerializeField]
	private string rankingsDomain = string.Empty;

	[SerializeField]
	private string chatServerURL = string.Empty;

	[SerializeField]
	private float timeoutInSeconds;

	[SerializeField]
	private float reportTransactionsTimeInSeconds;

	[SerializeField]
	private int timeRaidLimitInSeconds;

	private static ServerSettings instance;

	public static ServerSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load<ServerSettings>(ASSET_NAME);
			}
			return instance;
		}
	}

	public string CurrentEnvironment
	{
		get { return currentEnvironment; }
		set { currentEnvironment = value; }
	}

	/// <summary>
	/// The game server's address with its scheme, e.g. "http://127.0.0.1:8080".
	/// </summary>
	public string Domain
	{
		get { return domain; }
		set { domain = value; }
	}

	public string RankingsDomain
	{
		get { return rankingsDomain; }
		set { rankingsDomain = value; }
	}

	/// <summary>
	/// The chat server's host and port, without the scheme: the messenger adds "ws://".
	/// </summary>
	public string ChatServerURL
	{
		get { return chatServerURL; }
		set { chatServerURL = value; }
	}

	/// <summary>
	/// A request with no answer after this time fails; 0 or less waits for ever.
	/// </summary>
	public float TimeoutInSeconds
	{
		get { return timeoutInSeconds; }
		set { timeoutInSeconds = value; }
	}

	public float ReportTransactionsTimeInSeconds
	{
		get { return reportTransactionsTimeInSeconds; }
		set { reportTransactionsTimeInSeconds = value; }
	}

	public int TimeRaidLimitInSeconds
	{
		get { return timeRaidLimitInSeconds; }
		set { timeRaidLimitInSeconds = value; }
	}
}
