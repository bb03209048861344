using System;
using UnityEngine;

/// <summary>
/// Language values of a build: the language its players get.
/// </summary>
[Serializable]
public class LangSettings
{
    [SerializeField]
    private LanguageCode defaultLanguage = LanguageCode.EN;

    public LanguageCode DefaultLanguage
    {
        get { return defaultLanguage; }
    }
}
