/// <summary>
/// The data of one item of a dynamic list, handed to the item's content when it is shown.
/// </summary>
public interface IDataItem
{
}
