/// <summary>
/// The named colours of the interface; ColorSettings gives each its colour.
/// </summary>
public enum ColorType
{
    White,
    Blue,
    BlueButton,
    ButtonDisable,
    Disabled,
    GoldNumbersOutline,
    Gray,
    Green,
    Grey,
    Guild_InfoText,
    Guild_PlayerOptionSelected,
    Heading,
    MenuGray,
    MenuGreen,
    MenuOrange,
    Orange,
    Red,
    RedButton,
    TextBlue,
    TextFieldError,
    TextFieldFocused,
    TextFieldNormal,
    TextWhite,
    gray,
    white
}
