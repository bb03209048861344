/// <summary>
/// The languages the game is localized in. ToString gives the code sent to the server as the
/// locale and as a chat message's language.
/// </summary>
public enum LanguageCode
{
    EN,
    KR,
    JP,
    CN,
    TW
}
