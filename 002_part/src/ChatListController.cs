/*
 * Lets chat messages be pushed onto the top of the dynamic list without rebuilding it.
 * InsertFirstItem puts the data at index 0 of setupData. SetFirstContent then adds a hidden
 * container at the top, adds pooled content only while fewer than maxItemOnView exist, and shifts
 * the visible window when needed. UpdateGizmosMessages marks earlier guild messages whose ids the
 * new messages point to, then refreshes the items.
 */
using System.Collections.Generic;

[System.Serializable]
public class ChatListController : DynamicListController
{
    public void InsertFirstItem(IDataItem data)
    {
        setupData.Insert(0,data);
        SetFirstContent(data);
    }
    
    /// <summary>
    /// Runs before the new messages are inserted, so only items already listed can match. A
    /// PreviousMessageId with no matching item changes nothing.
    /// </summary>
    public void UpdateGizmosMessages(List<IChatMessageData> messagesToInsert)
    {
        List<string> previousGizmosSended = GetPreviousGizmosSended(messagesToInsert);
        
        foreach(string gizmoId in previousGizmosSended)
        {
            ChangeStateToChatGizmoMessage(gizmoId);
        }
        
        RefreshItems();
    }

    List<string> GetPreviousGizmosSended(List<IChatMessageData> messagesToInsert)
    {
        var gizmosIds = new List<string>();
        
        foreach(IChatMessageData msg in messagesToInsert)
        {
            if(msg is GuildUserMessage && (msg as GuildUserMessage).PreviousMessageId != null)
            {
                string id = (msg as GuildUserMessage).PreviousMessageId;
                gizmosIds.Add(id);
            }
        }
        return gizmosIds;
    }
    
    /// <summary>
    /// Matches by Id across all of setupData, so every item with that Id is marked.
    /// </summary>
    void ChangeStateToChatGizmoMessage(string id)
    {
        foreach(IDataItem data in setupData)
        {
            if(data is GuildUserMessage && (data as GuildUserMessage).Id == id)
            {
                (data as GuildUserMessage).OnSendGizmo();
            }
        }
    }

    void InstanciateFirstContainer()
    {
        IItemContainer container = instanciator.InstanciateItemContainer();
        itemsContainer.Insert(0, container);
        scrollList.InsertItem(container as IUIListObject, 0);
        
        // Starts hidden, and CheckItems runs whenever the container is enabled.
        container.Hide();
        container.EnableDelegate += CheckItems;
    }
    
    void SetFirstContent(IDataItem data)
    {
        bool canInstanciateContent = itemsContent.Count < maxItemOnView;
        bool isTheFirstView = LowItemIndex == 0;
        
        // When the view is scrolled away from the top or the content pool is full, both window
        // indices move up by one. They then keep pointing at the same data, which now sits one
        // index higher. Example: window 3..12 becomes 4..13 after an insert at 0.
        if(!isTheFirstView || !canInstanciateContent)
        {
            IncreaseIndex();
        }
        
        InstanciateFirstContainer();
        
        CreateFirstContent(canInstanciateContent);

        if(isTheFirstView)
        {
            RefreshList(0);
        }
    }

    void CreateFirstContent(bool canInstanciateContent)
    {
        if(canInstanciateContent)
        {
            InstanciateFirstContent();
        }
    }

    void InstanciateFirstContent()
    {
        IItemContent content = instanciator.InstanciateItemContent();
        itemsContent.Insert(0,content);
        
        content.SelectedDelegate += ItemSelectedDelegate;
        
        // Stays inactive until the list sets it up with data.
        content.GameObject.SetActive(false);
    }

    void IncreaseIndex()
    {
        HighItemIndex++;
        LowItemIndex++;
    }
}
