/*
 * Holds the shared logic for one chat tab: it keeps the tab's messages, feeds them to a
 * ChatListController and acts as that controller's factory for message items. Display subscribes
 * to new-message notifications, pulls the stored history for the tab's ChatHistoryType and shows
 * it. Hide clears the input and unsubscribes. Incoming batches are filtered by the subclass's
 * MessageCanBeAdded and by id, then pushed one at a time to the top of both the list and messages.
 * Subclasses decide what is sent, which messages fit and how a gizmo send is recorded.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public abstract class UIChatBase : MonoBehaviour, IUITabContent, IDynamicListItemsInstanciator
{
    protected abstract ChatHistoryType ChatHistoryType { get; }
    
    protected abstract bool MessageCanBeAdded(IChatMessage message);
    
    protected abstract void SendMessage();

    protected abstract void OnSendGizmo(string id);
    
    /// <summary>
    /// Items are inserted at index 0, so the most recently inserted one comes first.
    /// </summary>
    protected List<IChatMessageData> messages = new List<IChatMessageData>();
    private const int MESSAGE_MAX_LENGHT = 140;

    [SerializeField] protected UIChatTextfield textfield;
    [SerializeField] private UIButtonBase sendButton;

    [SerializeField] protected ChatListController listController;
    [SerializeField] private UIChatMessageItem messageItemPrefab;
    [SerializeField] private UIChatMessageItemContainer messageItemContainerPrefab;

    IChat Chat
    {
        get { return Locator.Chat; }
    }

    protected string UserId
    {
        get { return DragonSessionInformation.Instance.UserId; }
    }

    protected bool CanSendMessage
    {
        get { return textfield.IsTextfieldValid; }
    }
    
    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    void Awake()
    {
        textfield.AddCommitDelegate(OnTextfieldCommited);
        
        sendButton.Pressed += OnSendButtonPressed;

        // Set in Awake, before any Display, because the list controller creates its items through
        // this object.
        listController.SetIntanciator(this);
    }

    void OnTextfieldCommited(IKeyFocusable control)
    {
        SendMessage();
    }

    void OnSendButtonPressed(IPressable obj)
    {
        SendMessage();
    }
    
    protected virtual void OnDestroy()
    {
        UnregisterHandlers();
        
        textfield.RemoveCommitDelegate(OnTextfieldCommited);
        sendButton.Pressed -= OnSendButtonPressed;
    }
    
    public IItemContainer InstanciateItemContainer()
    {
        return MonoBehaviour.Instantiate(messageItemContainerPrefab) as UIChatMessageItemContainer;
    }

    public IItemContent InstanciateItemContent()
    {
        var content = MonoBehaviour.Instantiate(messageItemPrefab) as UIChatMessageItem;
        // Each item reports gizmo sends back to this tab's OnSendGizmo.
        content.SendGizmoDelegate = OnSendGizmo;
        return content;
    }
    
    public void Display()
    {
        RegisterHandlers();
        RetrieveMessages();
   
        listController.Show(messages.ConvertAll(m => m as IDataItem));
    }

    public void Hide()
    {
        textfield.Text = string.Empty;
        UnregisterHandlers();
    }

    void RegisterHandlers()
    {
        INotificationHandler notificationHandler = Chat.NotificationHandler;
        notificationHandler.NewMessagesReceived += ChatMessageReceived;
    }
    
    void UnregisterHandlers()
    {
        if (Chat != null)
        {
            INotificationHandler notificationHandler = Chat.NotificationHandler;
            notificationHandler.NewMessagesReceived -= ChatMessageReceived;
        }
    }
    
    void RetrieveMessages()
    {
        // The history is copied to an array before it is iterated.
        ReadOnlyCollection<IChatMessage> receivedMessages =
            Chat.NotificationHandler.GetMessages((int)ChatHistoryType);
        var array = new IChatMessage[receivedMessages.Count];
        receivedMessages.CopyTo(array, 0);

        foreach (IChatMessage msg in array)
        {
            // Ids already in messages are skipped, so repeated Display calls add nothing twice.
            // Each kept message goes to index 0, which reverses the history: [a, b, c] becomes [c,
            // b, a].
            if (!IsDisplayed(messages, msg))
            {
                messages.Insert(0, msg as IChatMessageData);
            }
        }
    }
    
    void ChatMessageReceived(int chatHistoryType, ReadOnlyCollection<IChatMessage> receivedMessages)
    {
        // Notifications for other history types are ignored.
        if((int)ChatHistoryType == chatHistoryType)
        {
            List<IChatMessageData> messagesToInsert = GetValidMessagesData(receivedMessages);
            InsertMessages(messagesToInsert); 
        }
    }

    List<IChatMessageData> GetValidMessagesData(ReadOnlyCollection<IChatMessage> receivedMessages)
    {
        var validMessages = new List<IChatMessageData>();
        
        var array = new IChatMessage[receivedMessages.Count];
        receivedMessages.CopyTo(array, 0);
        
        foreach (IChatMessage msg in array)
        {
            // The check against validMessages also drops duplicates within the same batch.
            if (MessageCanBeAdded(msg) && !IsDisplayed(messages, msg) && !IsDisplayed(validMessages, msg))
            {
                validMessages.Add(msg as IChatMessageData);
            }
        }

        return validMessages;
    }

    void InsertMessages(List<IChatMessageData> messagesToInsert)
    {
        // Runs before the inserts, so the gizmo lookup sees only items already in the list.
        listController.UpdateGizmosMessages(messagesToInsert);
        foreach(IChatMessageData message in messagesToInsert)
        {
            messages.Insert(0, message);
            listController.InsertFirstItem(message);
        }
    }

    bool IsDisplayed(List<IChatMessageData> listMessage, IChatMessage message)
    {
        var msg = message as IChatMessageData;
        // Messages count as the same when their Id matches; no other field is compared.
        return listMessage.Exists(i => i.Id == msg.Id);
    }

    public void Clear()
    {
        messages.Clear();
        // Shows an empty list so the visible items match the emptied messages.
        listController.Show(new List<IDataItem>());
    }
}
