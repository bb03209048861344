using System.Collections;
using UnityEngine;

public static class DragonHelpers
{
	private const string DEVICE_DATA_KEY = "deviceData";
	private const string UUID_KEY = "UUID";
	private const string DEVICE_MODEL_KEY = "deviceModel";
	private const string PLATFORM_KEY = "platform";
	private const string OS_VERSION_KEY = "osVersion";

	public static bool IsInternetConnectionAvailable
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	/// <summary>
	/// Forgets the kingdom built in the tutorial and the tutorial's progress, so that a new
	/// tutorial starts from its first step. Whether the tutorial was just finished is kept.
	/// </summary>
	public static void DeleteTutorialData()
	{
		TutorialKeysCollections keys = TutorialKeysCollections.Instance;
		PlayerPrefs.DeleteKey(keys.KEY_INDEX_MANAGER_TUTORIAL);
		PlayerPrefs.DeleteKey(keys.KEY_PROGRESS_SCENE_TUTORIAL);
		PlayerPrefs.DeleteKey(keys.KEY_PLAYER_PREFS_AT_KINGDOM);
		PlayerPrefs.DeleteKey(keys.KEY_TROOPS_AT_KINGDOM_PREFS);
		PlayerPrefs.DeleteKey(keys.KEY_DRAGONS_AT_KINGDOM_PREFS);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds the device's data (UUID, model, platform and OS version) to the parameters under
	/// "deviceData", and returns them.
	/// </summary>
	public static Hashtable GetDeviceData(string uuid, Hashtable parameters)
	{
		Hashtable deviceData = new Hashtable();
		deviceData.Add(UUID_KEY, uuid);
		deviceData.Add(DEVICE_MODEL_KEY, SystemInfo.deviceModel);
		deviceData.Add(PLATFORM_KEY, Application.platform.ToString());
		deviceData.Add(OS_VERSION_KEY, SystemInfo.operatingSystem);
		parameters[DEVICE_DATA_KEY] = deviceData;
		return parameters;
	}

	/// <summary>
	/// An alert with the given texts whose only button reloads the game.
	/// </summary>
	public static void ShowRetryMessage(string titleKey, string descriptionKey, string buttonKey)
	{
		PopUpData data = new PopUpData();
		data.title.localizationKey = titleKey;
		data.description.localizationKey = descriptionKey;
		data.acceptButton.label.localizationKey = buttonKey;
		data.acceptButton.pressCallback = DragonLevelLoader.Instance.ReloadGame;
		data.resourceButton.isEnabled = false;
		Locator.PopUp.ShowNative(data);
	}

	/// <summary>
	/// The name of a guild's privacy, from the key "GUILD_TYPE_" and the type's name.
	/// </summary>
	/// <summary>
	/// Minutes and seconds, as a timer shows them: 165 gives "2:45", 5 gives "0:05".
	/// </summary>
	public static string SecondsToString(int seconds)
	{
		seconds = Mathf.Max(0, seconds);
		return (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}

	public static string GetLocalizedGuildType(GuildType type)
	{
		return UITools.GetLocalizedCopy("GUILD_TYPE_" + type);
	}

	/// <summary>
	/// The name of a rank in a guild, from the key "GUILD_MEMBER_TYPE_" and the rank's name.
	/// </summary>
	public static string GetLocalizedGuildMemberType(GuildMemberType type)
	{
		return UITools.GetLocalizedCopy("GUILD_MEMBER_TYPE_" + type);
	}

	/// <summary>
	/// The name of a dragon type's egg, from the key "EGG_TYPE_" and the type's name.
	/// </summary>
	public static string GetLocalizedEggType(DragonType type)
	{
		return UITools.GetLocalizedCopy("EGG_TYPE_" + type);
	}

	/// <summary>
	/// The name of a dragon, from the key "DRAGON_NAME_", the subtype's name, "_" and the family's
	/// name: a dragon is named by its subtype and its family.
	/// </summary>
	public static string GetLocalizedDragonName(DragonSubtype subtype, DragonFamily family)
	{
		return UITools.GetLocalizedCopy("DRAGON_NAME_" + subtype + "_" + family);
	}

	/// <summary>
	/// The name of a dragon type, from the key "DRAGON_TYPE_" and the type's name.
	/// </summary>
	public static string GetLocalizedDragonType(DragonType type)
	{
		return UITools.GetLocalizedCopy("DRAGON_TYPE_" + type);
	}

	/// <summary>
	/// The checker of the player's activity at My Kingdom: a session's time without any transaction
	/// to report times the player out.
	/// </summary>
	public static TransactionsActivityChecker CreateTransactionActivityChecker()
	{
		return new TransactionsActivityChecker(Locator.Transactions as TransactionManager, SharedConstants.GetSessionTimeInSeconds());
	}
}
