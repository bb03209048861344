/*
 * Renders one chat message inside the list and offers per-message actions. SetUp shows the item,
 * writes the issuer name and the text, and decides which buttons appear. The options button opens
 * the shared chat popup menu next to itself. The gizmo button passes the message id and
 * SendGizmoDelegate to the gizmo shop. Update shows the arrow only while the popup is open for
 * this message.
 */
using UnityEngine;

public class UIChatMessageItem : MonoBehaviour, IItemContent
{
    public event System.Action<IItemContent> SelectedDelegate;
    
    [SerializeField] UILabel messageLabel;
    [SerializeField] UIButtonBase sendGizmoButton;
    [SerializeField] UIButtonIcon optionsButton;
    
    [SerializeField] SimpleSprite arrowSprite;
    
    IChatMessageData messageData;
    
    /// <summary>
    /// Popup visibility seen on the previous check; the arrow is recomputed only when it flips.
    /// </summary>
    bool lastVisibilityOfChatPopup;
    
    public System.Action<string> SendGizmoDelegate { private get; set; }
    
    public IDataItem Data
    {
        get { return messageData; }
    }
    
    public GameObject GameObject
    {
        get {return gameObject;}
    }
    
    public string Id
    {
        get { return messageData != null ? messageData.Id : null; }
    }
    
    GuildMemberInformation CurrentGuildMemberInfo
    {
        get { return DragonGlobalParams.Instance.CurrentGuildMemberInfo; }
    }

    DragonUIForMyKingdomBase DragonUI
    {
        get { return Locator.UIForMyTown as DragonUIForMyKingdomBase; }
    }

    UIChatPopUpMenu Popup
    {
        get { return DragonUI.ServiceLocator.GetService<UIChatPopUpMenu>(); }
    }
    
    void Awake()
    {        
        optionsButton.shouldSetActiveOnVisible = false;

        sendGizmoButton.Pressed += OnSendGizmoButtonPressed;
        optionsButton.Pressed += OnOptionsButtonPressed;

        arrowSprite.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        sendGizmoButton.Pressed -= OnSendGizmoButtonPressed;
        optionsButton.Pressed -= OnOptionsButtonPressed;
    }
    
    public void SetUp(IDataItem data)
    {
        gameObject.SetActive(true);
        messageData = data as IChatMessageData;
        
        SetupText(messageData.IssuerName, messageData.Message, messageData.IssuerId);
        
        // The user's own messages get neither the options button nor the gizmo button. The gizmo
        // button also needs the message to be awaiting a gizmo.
        optionsButton.gameObject.SetActive(!IsMyUser(messageData.IssuerId));
        sendGizmoButton.gameObject.SetActive(messageData.IsAwaitingForGizmo && !IsMyUser(messageData.IssuerId));
    }

    void SetupText(string issuerName, string message, string issuerId)
    {
        // Own messages use the heading colour and others white; the message part is always blue.
        var colorType = IsMyUser(issuerId) ? ColorType.Heading : ColorType.TextWhite;
        messageLabel.SetColor(colorType);

        // Name and text are joined with a single space.
        string senderName = issuerName + " ";
        string messageText = UITools.GetColoredTextForLabel(messageLabel, message, ColorType.TextBlue);
        
        messageLabel.Text = senderName + messageText;
    }

    bool IsMyUser(string id)
    {
        return SessionInformation.Instance.UserId.Equals(id);
    }

    void OnOptionsButtonPressed(IPressable obj)
    {
        Popup.SetIssuer(messageData.IssuerId, messageData.IssuerName);
        // Passing whether messageData is a GuildUserMessage tells the popup whether this is guild
        // chat.
        Popup.SetIssuerGuild(messageData is GuildUserMessage, messageData.GuildName, messageData.IssuerMemberType);
        
        var pos = optionsButton.transform.position;
        var position = new Vector2(pos.x, pos.y);

        Popup.Show(position, messageData.Id);
    }

    void OnSendGizmoButtonPressed(IPressable obj)
    {
        var gizmoShopUI = DragonUI.ServiceLocator.GetService<UIGizmosShop>();
        gizmoShopUI.BuyGizmo(messageData.Id, SendGizmoDelegate);
    }

    void Update()
    {
        // Comparing with the last seen value keeps the arrow from being reset every frame.
        if(Popup.IsVisible != lastVisibilityOfChatPopup)
        {
            arrowSprite.gameObject.SetActive(Popup.IsVisible && Popup.MessageId == messageData.Id);
            lastVisibilityOfChatPopup = Popup.IsVisible;
        }
    }
}
