/// <summary>
/// A contextual bar button's type. The bar works with the number: it is set in the inspector or
/// given as an int by UIWrapper.
/// </summary>
public enum ContextualButtonType
{
}
