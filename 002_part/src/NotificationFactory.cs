/*
 * Builds notifications from decoded JSON: the type string picks a NotificationType member, whose
 * NotificationInfoAttribute names the class to create and populate.
 */
using System;
using System.Collections;
using Talvania.Utils;

public class NotificationFactory
{
    private const string TYPE = "type";

    public INotificaton GetNotification (Hashtable data)
    {
        // Only NullReferenceException is turned into null; any other exception reaches the caller,
        // Messenger.HandleOnMessage, which logs it.
        try
        {
            NotificationType notificationType = (NotificationType)Helpers.GetEnumMemberFromName (typeof(NotificationType), (string)data[TYPE]);
            INotificaton notification = CreateNotification(notificationType);
            notification.Populate(data);
            return notification;
        }
        catch (NullReferenceException)
        {
            Logger.Log ("received invalid notification type", Talvania.Utils.DebugLogType.Cloud);
            return null;
        }
    }

    public INotificaton CreateNotification(NotificationType notificationType)
    {
        NotificationInfoAttribute attribute = notificationType.GetAttribute<NotificationInfoAttribute>();
        // If the named class does not implement INotificaton, as gives null; Populate then throws
        // NullReferenceException, which GetNotification catches.
        return Activator.CreateInstance(attribute.Type) as INotificaton;
    }
}
