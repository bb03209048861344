/// <summary>
/// Creates the slots and the item views of a dynamic list.
/// </summary>
public interface IDynamicListItemsInstanciator
{
    IItemContainer InstanciateItemContainer();

    IItemContent InstanciateItemContent();
}
