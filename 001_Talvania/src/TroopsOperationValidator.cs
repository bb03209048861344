/// <summary>
/// Declares the troops operation validator as a class with no members.
/// </summary>
public class TroopsOperationValidator
{
}
