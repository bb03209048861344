/// <summary>
/// Which chat a history belongs to. The number is passed around as an int.
/// </summary>
public enum ChatHistoryType
{
	Global = 0,
	Guild = 1
}
