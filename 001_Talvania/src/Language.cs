using System.Collections;
using UnityEngine;

/// <summary>
/// Localized copies of the current language. A language's copies are the text asset
/// "Languages/CODE" in Resources, a JSON object of key and copy; it is read on first use.
/// </summary>
public static class Language
{
    private const string LANGUAGES_FOLDER = "Languages/";

    private static LanguageCode currentLanguage = LanguageCode.EN;
    private static Hashtable copies;

    public static LanguageCode CurrentLanguage()
    {
        return currentLanguage;
    }

    public static void SwitchLanguage(LanguageCode language)
    {
        if (language != currentLanguage || copies == null)
        {
            currentLanguage = language;
            copies = LoadCopies(language);
        }
    }

    /// <summary>
    /// A key with no copy in the current language is given back as it is.
    /// </summary>
    public static string Get(string key)
    {
        if (copies == null)
        {
            copies = LoadCopies(currentLanguage);
        }
        string copy = copies[key] as string;
        return copy ?? key;
    }

    private static Hashtable LoadCopies(LanguageCode language)
    {
        TextAsset asset = Resources.Load<TextAsset>(LANGUAGES_FOLDER + language);
        Hashtable table = null;
        if (asset != null && !string.IsNullOrEmpty(asset.text))
        {
            table = JSON.JsonDecode(asset.text) as Hashtable;
        }
        if (table == null)
        {
            Debug.LogWarning("No localized copies found for language " + language);
            table = new Hashtable();
        }
        return table;
    }
}
