using System;
using UnityEngine;

/// <summary>
/// The view of one item of a dynamic list. It is set up with an item's data and may be reused for
/// another item.
/// </summary>
public interface IItemContent
{
    event Action<IItemContent> SelectedDelegate;

    GameObject GameObject { get; }

    IDataItem Data { get; }

    void SetUp(IDataItem data);
}
