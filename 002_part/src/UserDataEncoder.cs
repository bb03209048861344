/*
 * Packs the player's locally stored progress into one Hashtable for the server. ToHashtable first
 * refreshes amber, iron and lumber from the kingdom PlayerPrefs JSON. It then adds XP and honor
 * from GlobalParams, the user name, the rider family, troops from the tutorial troop store,
 * dragons from their own PlayerPrefs JSON, and device data. Amber sits at the top level, while
 * iron and lumber go into the resources list.
 */
using System.Collections;
using UnityEngine;

public class UserDataEncoder
{
    private const string XP_KEY = "xp";

    private const string HONOR_KEY = "honor";

    private const string AMBER_KEY = "amber";

    private const string USER_NAME_KEY = "userName";

    private const string RIDER_FAMILY_KEY = "riderFamily";

    private const string DRAGON_DATA_KEY = "dragonsData";

    private const string RESOURCES_KEY = "resources";

    private const string RESOURCE_TYPE_KEY = "ResourceType";

    private const string AMOUNT_KEY = "amount";

    private const string TROOPS_KEY = "troops";

    private const string TROOP_SUBTYPE_KEY = "troopSubtype";

    private const string TROOP_AMOUNT_KEY = "troopAmount";

    private const string DEVICE_DATA = "deviceData";

    private const string UUID_KEY = "UUID";

    private const int DEFAULT_AMBER = 750;

    private const int DEFAULT_IRON = 1000;

    private const int DEFAULT_LUMBER = 1000;

    /// <summary>
    /// Instance fields hold the last refreshed amounts; ToHashtable overwrites them on every call.
    /// </summary>
    private int amber = DEFAULT_AMBER;

    private int iron = DEFAULT_IRON;

    private int lumber = DEFAULT_LUMBER;

    private TutorialDataTroops dataTroops = new TutorialDataTroops();

    protected TutorialKeysCollections Keys => TutorialKeysCollections.Instance;

    public Hashtable ToHashtable()
    {
        SetResourceAmount();
        Hashtable hashtable = new Hashtable();
        hashtable.Add(XP_KEY, GlobalParams.Instance.PlayerXP);
        hashtable.Add(HONOR_KEY, GlobalParams.Instance.Honor);
        hashtable.Add(AMBER_KEY, amber);
        hashtable.Add(RESOURCES_KEY, GetArrayResource());
        hashtable.Add(TROOPS_KEY, GetArrayTroops());
        hashtable.Add(USER_NAME_KEY, SessionInformation.Instance.UserName);
        hashtable.Add(RIDER_FAMILY_KEY, DragonGlobalParams.Instance.RiderFamily.ToString());
        hashtable.Add(DRAGON_DATA_KEY, GetDragonData());
        hashtable.Add(DEVICE_DATA, GetDeviceData());
        return hashtable;
    }

    private Hashtable GetDeviceData()
    {
        // The uuid is put into the table under UUID before DragonHelpers.GetDeviceData receives
        // both.
        string uUID = RalratiaManager.Instance.Platform.GetUUID();
        Hashtable hashtable = new Hashtable();
        hashtable.Add(UUID_KEY, uUID);
        return DragonHelpers.GetDeviceData(uUID, hashtable);
    }

    private ArrayList GetArrayTroops()
    {
        ArrayList arrayList = new ArrayList();
        foreach (TroopInstancesDescription troop in dataTroops.GetTroops(Keys.KEY_TROOPS_AT_KINGDOM_PREFS))
        {
            arrayList.Add(TroopToHashTable(troop));
        }

        return arrayList;
    }

    private Hashtable TroopToHashTable(TroopInstancesDescription troop)
    {
        Hashtable hashtable = new Hashtable();
        // The stored subtype int is sent as its TroopSubtype name.
        hashtable.Add(TROOP_SUBTYPE_KEY, ((TroopSubtype)troop.subtype).ToString());
        hashtable.Add(TROOP_AMOUNT_KEY, troop.amount);
        return hashtable;
    }

    private ArrayList GetArrayResource()
    {
        ArrayList arrayList = new ArrayList();
        // Iron is listed before lumber; each entry is a table holding the resource type name and
        // the amount.
        arrayList.Add(ResourceToHashTable(ResourceType.Iron, iron));
        arrayList.Add(ResourceToHashTable(ResourceType.Lumber, lumber));
        return arrayList;
    }

    private Hashtable ResourceToHashTable(ResourceType resourceType, int amount)
    {
        Hashtable hashtable = new Hashtable();
        hashtable.Add(RESOURCE_TYPE_KEY, resourceType.ToString());
        hashtable.Add(AMOUNT_KEY, amount);
        return hashtable;
    }

    private void SetDefaultResourceAmount()
    {
        amber = DEFAULT_AMBER;
        iron = DEFAULT_IRON;
        lumber = DEFAULT_LUMBER;
    }

    private void SetResourceAmount()
    {
        string s = PlayerPrefs.GetString(Keys.KEY_PLAYER_PREFS_AT_KINGDOM);
        // Empty or missing prefs reset the amounts to their defaults, and the reads below still
        // run afterwards.
        if (string.IsNullOrEmpty(s))
        {
            SetDefaultResourceAmount();
        }

        // A decode result that is not a Hashtable becomes null, so every amount read returns -1
        // and falls back to its default.
        Hashtable data = JSON.JsonDecode(s) as Hashtable;
        int resourceAmount = GetResourceAmount(data, Keys.AMBER_KEY);
        // Any negative or missing amount uses the default: stored amber of -5 becomes 750, while a
        // stored 0 stays 0.
        amber = resourceAmount < 0 ? DEFAULT_AMBER : resourceAmount;
        resourceAmount = GetResourceAmount(data, Keys.IRON_KEY);
        iron = resourceAmount < 0 ? DEFAULT_IRON : resourceAmount;
        resourceAmount = GetResourceAmount(data, Keys.LUMBER_KEY);
        lumber = resourceAmount < 0 ? DEFAULT_LUMBER : resourceAmount;
    }

    public int GetResourceAmount(Hashtable data, string key)
    {
        if (data != null && data.ContainsKey(key))
        {
            // Going through ToString accepts both numbers and numeric strings; a non-numeric value
            // makes int.Parse throw FormatException.
            return int.Parse(data[key].ToString());
        }

        return -1;
    }

    private Hashtable GetDragonData()
    {
        string s = PlayerPrefs.GetString(Keys.KEY_DRAGONS_AT_KINGDOM_PREFS);
        Hashtable hashtable = JSON.JsonDecode(s) as Hashtable;
        // Missing or undecodable dragon data becomes an empty table, so the dragonsData key always
        // holds a Hashtable.
        if (hashtable == null)
        {
            return new Hashtable();
        }

        return hashtable;
    }
}
