/*
 * Keeps the addresses the game opens for legal, help and community pages, with separate fields for
 * some languages, in a project asset loaded from Resources on first use and cached statically.
 */
using UnityEngine;

/// <summary>
/// Web addresses the game opens (terms, privacy, help, forums, fan pages), loaded lazily from
/// Resources under ASSET_NAME.
/// </summary>
public class LinkSettings : ScriptableObject
{
    public const string ASSET_NAME = "LinkSettings";

    private static LinkSettings instance;

    public string termsAndConditions;
    public string privacyPolicy;
    public string privacyPolicyKorean;
    public string faq;
    public string faqJapanese;
    public string forum;
    public string forumChineseSimplified;
    public string forumChineseTraditional;
    public string forumKorean;
    public string forumJapanese;
    public string support;
    public string SupportKorean;
    public string facebookAppPage;
    public string facebookAddress;
    public string facebookAppPageJapanese;
    public string facebookAddressJapanese;

    public static LinkSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // When no LinkSettings asset is found, the result is null, callers receive null,
                // and the next access tries again.
                instance = Resources.Load(ASSET_NAME) as LinkSettings;
            }
            return instance;
        }
    }
}
