/*
 * Serves the language settings stored in a project asset, which is loaded from Resources on first
 * use and then cached.
 */
using UnityEngine;

/// <summary>
/// Language settings asset, loaded lazily from Resources under ASSET_NAME.
/// </summary>
public class LanguageSettings : ScriptableObject
{
    public const string ASSET_NAME = "LanguageSettings";

    private static LanguageSettings instance;

    [SerializeField]
    private LangSettings values = new LangSettings();

    public static LanguageSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // A missing asset leaves this null, so each later access retries the load.
                instance = Resources.Load(ASSET_NAME) as LanguageSettings;
            }
            return instance;
        }
    }

    public LangSettings Values
    {
        get { return values; }
    }
}
