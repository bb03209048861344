/*
 * Defines the data shapes of a gizmo delivery notification: GizmoDeliveryUser reads a user's id
 * and name from a hashtable, and SendGizmoNotification exposes the message id, elapsed time,
 * sender, receiver and gizmo.
 */
using System.Collections;
using UnityEngine;

public class GizmoDeliveryUser
{
    private const string ID = "id";
    private const string NAME = "name";

    /// <summary>
    /// A missing key gives a null string; a value that is not a string throws InvalidCastException.
    /// </summary>
    public GizmoDeliveryUser(Hashtable hashtable)
    {
        Id = (string)hashtable[ID];
        Name = (string)hashtable[NAME];
    }

    public string Id { get; private set; }

    public string Name { get; private set; }
}

public class SendGizmoNotification : Notification
{
    private const string ID = "id";
    private const string DATE = "date";
    private const string GUILD_ID = "guildId";
    private const string SENDER = "sender";
    private const string RECEIVER = "receiver";
    private const string GIZMO = "gizmoId";

    public string MessageId { get; private set; }

    public int ElapsedTime { get; private set; }

    public GizmoDeliveryUser Sender { get; private set; }

    public GizmoDeliveryUser Receiver { get; private set; }

    public GizmoData Gizmo { get; private set; }

    public override  void Populate(Hashtable hashtable)
    {
    }
}
