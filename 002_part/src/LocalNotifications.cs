using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Notifications the device shows the player while the game is away (an egg hatched, a troop
/// upgraded). The scene's object registers itself as Instance. Notifications are kept by id until
/// the game goes to the background; only then are those still pending handed to the device, since
/// a notification handed over can't be taken back.
/// </summary>
public abstract class LocalNotifications : MonoBehaviour
{
    private const int LOCAL_PUSH_TYPE = 1;
    private const string NO_URI = " ";

    private Dictionary<int, string> messages = new Dictionary<int, string>();
    private Dictionary<int, float> fireTimes = new Dictionary<int, float>();

    public static LocalNotifications Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = this;
    }

    protected virtual void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// A notification added again under the same id replaces the earlier one.
    /// </summary>
    public virtual void Add(int id, string message, int timeInSeconds)
    {
        messages[id] = message;
        fireTimes[id] = Time.realtimeSinceStartup + timeInSeconds;
    }

    public virtual void Delete(int id)
    {
        messages.Remove(id);
        fireTimes.Remove(id);
    }

    public abstract int GetElementNotificationId(LocalNotificationType type, string hexElementId);

    private void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            ScheduleOnDevice();
        }
    }

    private void OnApplicationQuit()
    {
        ScheduleOnDevice();
    }

    /// <summary>
    /// Hands over those whose time hasn't come yet, each with its remaining delay.
    /// </summary>
    private void ScheduleOnDevice()
    {
        float now = Time.realtimeSinceStartup;
        foreach (KeyValuePair<int, string> notification in messages)
        {
            int delay = Mathf.CeilToInt(fireTimes[notification.Key] - now);
            if (delay > 0)
            {
                UnityToAndroid.setLocalPushNotification(LOCAL_PUSH_TYPE, string.Empty, string.Empty, notification.Value, NO_URI, delay);
            }
        }
        messages.Clear();
        fireTimes.Clear();
    }
}
