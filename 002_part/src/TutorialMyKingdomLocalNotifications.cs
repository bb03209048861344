/*
 * Tutorial notification variant that ignores generic add, delete and element-id requests and only
 * schedules or removes retention notifications at one and three days, passing them to the base
 * class directly.
 */
using System;

public class TutorialMyKingdomLocalNotifications : LocalNotifications
{
    public static TutorialMyKingdomLocalNotifications Instance
    {
        get
        {
            // Null when the shared instance is another subclass.
            return LocalNotifications.Instance as TutorialMyKingdomLocalNotifications;
        }
    }

    private const string TUTORIAL_RETENTION_NOTIFICATION_KEY = "PUSH_NOTIFICATION_LOCAL_TUTORIAL_RETENTION";

    /// <summary>
    /// 86400 and 259200 seconds.
    /// </summary>
    private readonly int[] SECONDS_FOR_RETENTION_NOTIFICATIONS = new int[] { (int)TimeSpan.FromDays(1).TotalSeconds, (int)TimeSpan.FromDays(3).TotalSeconds };

    public override void Add(int id, string message, int timeInSeconds)
    {

    }

    public override void Delete(int id)
    {

    }

    public override int GetElementNotificationId(LocalNotificationType type, string hexElementId)
    {
        return -1;
    }

    public void AddForRetention()
    {
        string message = UITools.GetLocalizedCopy(TUTORIAL_RETENTION_NOTIFICATION_KEY);
        foreach (int seconds in SECONDS_FOR_RETENTION_NOTIFICATIONS)
        {
            // The id joins the retention type's number with the delay: if that number were 4, ids
            // are 486400 and 4259200; DeleteRetention rebuilds the same ids.
            int notificationId = int.Parse(((int)LocalNotificationType.RETENTION) + string.Empty + seconds);
            base.Add(notificationId, message, seconds);
        }
    }

    public void DeleteRetention()
    {
        foreach (int seconds in SECONDS_FOR_RETENTION_NOTIFICATIONS)
        {
            int notificationId = int.Parse(((int)LocalNotificationType.RETENTION) + string.Empty + seconds);

            base.Delete(notificationId);
        }
    }
}
