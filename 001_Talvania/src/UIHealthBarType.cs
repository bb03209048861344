/// <summary>
/// The look of an element's health bar, chosen by the element.
/// </summary>
public enum UIHealthBarType
{
}
