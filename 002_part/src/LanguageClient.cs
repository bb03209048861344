/// <summary>
/// The game's language client: the player's language is the one the build's settings give.
/// </summary>
public class LanguageClient : LangClient
{
    private LangSettings settings;

    public LanguageClient(LangSettings settings)
    {
        this.settings = settings;
        CurrentLang = settings.DefaultLanguage;
    }

    public override void Init()
    {
        CurrentLang = settings.DefaultLanguage;
        Language.SwitchLanguage(CurrentLang);
    }
}
