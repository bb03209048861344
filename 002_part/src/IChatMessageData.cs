/// <summary>
/// A chat message as a row of the chat's dynamic list.
/// </summary>
public interface IChatMessageData : IChatMessage, IDataItem
{
}
