/*
 * Notification type with no fields; receiving it conveys only its type.
 */
using System.Collections;

public class SendGizmoErrorNotification : Notification
{
    public override void Populate(Hashtable hashtable)
    {
    }
}
