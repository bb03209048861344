/*
 * Builds a guild chat message from a server hashtable, reading the required fields (date, content,
 * type, issuer) first and then the optional ones (previous id, receiver, gizmo). An absent
 * optional key gives null. A sent-gizmo message renders its text from a localized template instead
 * of the raw content. OnSendGizmo turns an ask-for-gizmo message into plain text, so
 * IsAwaitingForGizmo becomes false.
 */
using System.Collections;
using UnityEngine;

public class GuildUserMessage : IChatMessageData
{
    private const string ID = "_id";
    private const string PREVIOUS_ID = "legacyId";
    private const string ISSUER_ID = "senderId";
    private const string USER_NAME = "userName";
    private const string RIDER_FAMILY = "riderFamily";
    private const string DATE = "date";
    private const string TYPE = "type";
    private const string MESSAGE = "content";
    private const string GIZMO_ID = "gizmoId";
    private const string RECEIVER_ID = "receiverId";
    private const string RECEIVER_NAME = "receiverName";
    private const string HAS_USED_GIZMO = "hasUsedGizmo";
    private const string ISSUER_MEMBER_TYPE = "issuerMemberType";
    private const string SENT_GIZMO_LOCALIZATION_KEY = "CHAT_GIZMO_SENT_MESSAGE";

    private UserGuildMessageType messageType;
    private string content;

    /// <summary>
    /// Exceptions from a missing date propagate to the caller; GuildHistory logs them and drops the
    /// message.
    /// </summary>
    public GuildUserMessage(Hashtable hashtable)
    {
        this.ExtractBasicData(hashtable);
        this.ExtractExtendedData(hashtable);
    }

    public string Id { get; private set; }

    public string PreviousMessageId { get; private set; }

    public string IssuerId { get; private set; }

    public string IssuerName { get; private set; }

    public DragonFamily IssuerFamily { get; private set; }

    public int ElapsedTime { get; private set; }

    public string ReceiverId { get; private set; }

    public string ReceiverName { get; private set; }

    public bool IsAwaitingForGizmo
    {
        get { return this.messageType == UserGuildMessageType.AskForGizmo; }
    }

    public string Message
    {
        get
        {
            if (this.messageType == UserGuildMessageType.SentGizmo)
            {
                // The template's {0} is blanked, {1} becomes the gizmo's localized name and {2}
                // the receiver name, so this needs Gizmo and ReceiverName from the extended data.
                return UITools.GetLocalizedCopy(SENT_GIZMO_LOCALIZATION_KEY).Replace("{0}", string.Empty).Replace("{1}", GetGizmoLocalizedName(this.Gizmo.name)).Replace("{2}", this.ReceiverName);
            }

            return this.content;
        }
    }

    public string GuildName
    {
        // Guild messages carry no guild name, so this is always empty.
        get { return string.Empty; }
    }

    public GizmoData Gizmo { get; private set; }

    public GuildMemberType IssuerMemberType { get; private set; }

    public void OnSendGizmo()
    {
        this.messageType = UserGuildMessageType.Text;
    }

    private void ExtractBasicData(Hashtable hashtable)
    {
        this.SetMessageData(hashtable);
        this.SetIssuerData(hashtable);
    }

    private void SetMessageData(Hashtable hashtable)
    {
        // Id is optional and falls back to an empty string, unlike the other optional keys, which
        // fall back to null.
        this.Id = hashtable.ContainsKey(ID) ? (string)hashtable[ID] : string.Empty;
        // The date arrives as a double and is truncated to int before conversion; a missing date
        // fails the unboxing and throws.
        this.ElapsedTime = Helpers.GetDateInUnixTimeStamp((int)(double)hashtable[DATE]);
        this.content = (string)hashtable[MESSAGE];
        this.messageType = (UserGuildMessageType)Helpers.GetEnumMemberFromName(typeof(UserGuildMessageType), (string)hashtable[TYPE]);
    }

    private void SetIssuerData(Hashtable hashtable)
    {
        // Missing sender or name keys give null strings rather than an exception.
        this.IssuerId = (string)hashtable[ISSUER_ID];
        this.IssuerName = (string)hashtable[USER_NAME];
        this.IssuerFamily = (DragonFamily)Helpers.GetEnumMemberFromName(typeof(DragonFamily), (string)hashtable[RIDER_FAMILY]);
        // Without a member type, the property keeps its enum default.
        if ((string)hashtable[ISSUER_MEMBER_TYPE] != null)
        {
            this.IssuerMemberType = (GuildMemberType)Helpers.GetEnumMemberFromName(typeof(GuildMemberType), (string)hashtable[ISSUER_MEMBER_TYPE]);
        }
    }

    private void ExtractExtendedData(Hashtable hashtable)
    {
        this.PreviousMessageId = hashtable.ContainsKey(PREVIOUS_ID) ? (string)hashtable[PREVIOUS_ID] : null;
        this.ReceiverId = hashtable.ContainsKey(RECEIVER_ID) ? (string)hashtable[RECEIVER_ID] : null;
        this.ReceiverName = hashtable.ContainsKey(RECEIVER_NAME) ? (string)hashtable[RECEIVER_NAME] : null;
        // An id not found in the global gizmo list also gives null.
        this.Gizmo = hashtable.ContainsKey(GIZMO_ID) ? this.GetGizmo((string)hashtable[GIZMO_ID]) : null;
    }

    private GizmoData GetGizmo(string gizmoId)
    {
        // Linear scan over all gizmo definitions; the first id match wins.
        foreach (GizmoData gizmo in DragonGlobalParams.Instance.GizmosData.gizmos)
        {
            if (gizmo.id == gizmoId)
            {
                return gizmo;
            }
        }

        return null;
    }

    private string GetGizmoLocalizedName(GizmoName name)
    {
        return Locator.ReadableNameProvider.GetGizmoNameForUI(name.ToString());
    }
}
