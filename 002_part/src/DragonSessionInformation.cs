using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dragon game's session: the player's account, gaming network id and progress, the sessions
/// played on this device and the special packages bought. A player with a valid user id has
/// finished the tutorial.
/// </summary>
public class DragonSessionInformation : SessionInformation
{
	private const string SESSIONS_KEY = "SessionsCount";
	private const string PURCHASED_PACKAGES_KEY = "PurchasedPackages";
	private const string SESSIONS_START_TIMES_KEY = "SessionsStartTimes";
	private const char PACKAGE_SEPARATOR = ';';
	private const char MARK_SEPARATOR = ':';

	private GameNetworkId gameNetworkId = new GameNetworkId();
	private int sessionStartTime;

	/// <summary>
	/// Null when the session singleton is not a DragonSessionInformation, because the cast uses as.
	/// </summary>
	public static new DragonSessionInformation Instance
	{
		get { return SessionInformation.Instance as DragonSessionInformation; }
	}

	public GameNetworkId GameNetworkId
	{
		get { return gameNetworkId; }
	}

	public bool IsTutorialCompleted
	{
		get { return Helpers.IsValidUserId(UserId); }
	}

	public bool IsFirstTimePlaying
	{
		get { return !IsTutorialCompleted; }
	}

	public bool IsFirstTutorialStep { get; set; }

	public int Honor { get; private set; }

	/// <summary>
	/// How many sessions this device has started, this one included.
	/// </summary>
	public int CurrentSession
	{
		get { return PlayerPrefs.GetInt(SESSIONS_KEY, 0); }
	}

	/// <summary>
	/// Unix time at which the current session started.
	/// </summary>
	public int CurrentSessionTime
	{
		get { return sessionStartTime; }
	}

	/// <summary>
	/// When each session of this device started, in the order they were played.
	/// </summary>
	public List<SessionMark> SessionsStartTimes
	{
		get
		{
			List<SessionMark> marks = new List<SessionMark>();
			string saved = PlayerPrefs.GetString(SESSIONS_START_TIMES_KEY, string.Empty);
			foreach (string mark in saved.Split(PACKAGE_SEPARATOR))
			{
				string[] values = mark.Split(MARK_SEPARATOR);
				if (values.Length == 2)
				{
					marks.Add(new SessionMark(int.Parse(values[0]), int.Parse(values[1])));
				}
			}
			return marks;
		}
	}

	/// <summary>
	/// Unix time of the player's last request for gizmos to the guild.
	/// </summary>
	public int LasTimeUserAskedForGizmo { get; set; }

	/// <summary>
	/// The raids the player made and received, as the session started.
	/// </summary>
	public RaidHistoryContainer RaidHistory { get; private set; } = new RaidHistoryContainer();

	protected override void Awake()
	{
		base.Awake();
		IsFirstTutorialStep = true;
	}

	/// <summary>
	/// Takes the account from the session the server started, and counts one more session.
	/// </summary>
	public void Initalize(UserSessionInformationContainer userSessionInformation)
	{
		SetUserId(userSessionInformation.userId);
		UserName = userSessionInformation.userName;
		Honor = userSessionInformation.honor;
		RaidHistory = userSessionInformation.raidHistory;
		sessionStartTime = Helpers.GetCurrentTimeStamp();
		PlayerPrefs.SetInt(SESSIONS_KEY, CurrentSession + 1);
		AddSessionMark(CurrentSession, sessionStartTime);
		PlayerPrefs.Save();
	}

	public bool HasPurchasedPackage(string packageName)
	{
		return GetPurchasedPackages().Contains(packageName);
	}

	public void AddPurchasedPackage(string packageName)
	{
		List<string> packages = GetPurchasedPackages();
		if (!packages.Contains(packageName))
		{
			packages.Add(packageName);
			PlayerPrefs.SetString(PURCHASED_PACKAGES_KEY, string.Join(PACKAGE_SEPARATOR.ToString(), packages.ToArray()));
			PlayerPrefs.Save();
		}
	}

	private void AddSessionMark(int session, int date)
	{
		string saved = PlayerPrefs.GetString(SESSIONS_START_TIMES_KEY, string.Empty);
		string mark = session.ToString() + MARK_SEPARATOR + date;
		PlayerPrefs.SetString(SESSIONS_START_TIMES_KEY, saved == string.Empty ? mark : saved + PACKAGE_SEPARATOR + mark);
	}

	private List<string> GetPurchasedPackages()
	{
		string saved = PlayerPrefs.GetString(PURCHASED_PACKAGES_KEY, string.Empty);
		List<string> packages = new List<string>();
		foreach (string package in saved.Split(PACKAGE_SEPARATOR))
		{
			if (package != string.Empty)
			{
				packages.Add(package);
			}
		}
		return packages;
	}
}
