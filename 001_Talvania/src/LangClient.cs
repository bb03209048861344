/// <summary>
/// The player's language and the regional checks the UI makes on it (links, support buttons).
/// </summary>
public abstract class LangClient
{
    public LanguageCode CurrentLang { get; protected set; }

    /// <summary>
    /// Chooses the language and makes Language answer in it.
    /// </summary>
    public abstract void Init();

    public bool IsKorean()
    {
        return CurrentLang == LanguageCode.KR;
    }

    public bool IsJapanese()
    {
        return CurrentLang == LanguageCode.JP;
    }

    public bool IsChineseSimplified()
    {
        return CurrentLang == LanguageCode.CN;
    }

    public bool IsChineseTraditional()
    {
        return CurrentLang == LanguageCode.TW;
    }

    public bool IsChinese()
    {
        return IsChineseSimplified() || IsChineseTraditional();
    }

    /// <summary>
    /// True for a language with no regional pages of its own.
    /// </summary>
    public bool IsRestOfWorld()
    {
        return !IsKorean() && !IsJapanese() && !IsChinese();
    }
}
