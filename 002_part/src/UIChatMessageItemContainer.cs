/// <summary>
/// Chat-specific container type that the list instantiates from its prefab; it adds nothing to its
/// base.
/// </summary>
class UIChatMessageItemContainer : UIDragonListItemContainer
{}
