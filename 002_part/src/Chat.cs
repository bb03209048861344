/*
 * Unity component that owns one Messenger, passes its notifications to a NotificationHandler, and
 * reconnects after a drop. The Messenger callbacks only set fields (the current connection state
 * and a retry flag). Update polls those fields each frame: it lets the handler raise its events,
 * reports any state change, then schedules a retry. Nothing connects until OnSceneLoaded runs, and
 * OnDestroy detaches the callbacks and closes the socket.
 */
using System;
using Talvania.Utils;
using UnityEngine;

public class Chat : MonoBehaviour, IChat
{
    private const float RETRY_TIMEOUT_IN_SECONDS = 10f;
    /// <summary>
    /// Compared with currentConnectionState each frame; a mismatch means a change that has not been
    /// reported yet.
    /// </summary>
    private ConnectionState previousConnectionState = ConnectionState.Offline;
    private ConnectionState currentConnectionState = ConnectionState.Offline;
    private Messenger messenger;
    /// <summary>
    /// Set by HandleDisconnected and cleared by ScheduleRetry, so several disconnect events within
    /// one frame lead to a single retry.
    /// </summary>
    private bool shouldScheduleRetry;

    public INotificationHandler NotificationHandler { get; set; }

    /// <summary>
    /// Takes no arguments; listeners read IsConnected to learn the new state.
    /// </summary>
    public Action ConnectionStateChanged { get; set; }

    public Action<string> GizmoUsed { get; set; }

    public bool IsConnected
    {
        get { return currentConnectionState == ConnectionState.Online; }
    }

    public void Send(IMessage message)
    {
        messenger.Send(message);
    }
    
    public void OnSceneLoaded()
    {
        StartChat();
    }

    #region MonoBehaviour

    void Awake()
    {
        messenger = new Messenger();
        NotificationHandler = new NotificationHandler();
    }

    void Update()
    {
        NotificationHandler.Check();
        CheckConnectionState();
        CheckRetry();
    }
    
    void OnDestroy()
    {
        UnregisterHandlers();
        messenger.Close();
    }

    #endregion

    #region Check State

    private void CheckConnectionState()
    {
        // Example: HandleConnected sets Online while the previous state is Offline. The next
        // Update sees the mismatch, invokes the callback once and copies the state, so later
        // frames stay quiet.
        if (currentConnectionState != previousConnectionState)
        {
            if (ConnectionStateChanged != null)
            {
                ConnectionStateChanged.Invoke();
            }

            previousConnectionState = currentConnectionState;
        }
    }

    private void CheckRetry()
    {
        if (shouldScheduleRetry)
        {
            ScheduleRetry();
        }
    }

    #endregion

    private void StartChat()
    {
        RegisterHandlers();
        Connect();
    }

    #region Messenger Operations

    private void Connect()
    {
        // With no user id no attempt is made, and because nothing raises Disconnected, no further
        // retry is scheduled either.
        if (!string.IsNullOrEmpty(DragonSessionInformation.Instance.UserId))
        {
            messenger.StartConnection();
        }
    }

    #endregion

    #region Callbacks

    private void RegisterHandlers()
    {
        messenger.NotificationReceived += HandleNotificationReceived;
        messenger.Disconnected += HandleDisconnected;
        messenger.Connected += HandleConnected;
    }

    private void UnregisterHandlers()
    {
        messenger.NotificationReceived -= HandleNotificationReceived;
        messenger.Disconnected -= HandleDisconnected;
        messenger.Connected -= HandleConnected;
    }

    private void HandleNotificationReceived(INotificaton notification)
    {
        NotificationHandler.Handle(notification);
    }

    private void HandleDisconnected()
    {
        currentConnectionState = ConnectionState.Offline;
        shouldScheduleRetry = true;
    }

    private void HandleConnected()
    {
        currentConnectionState = ConnectionState.Online;
    }

    #endregion

    #region Retry

    private void ScheduleRetry()
    {
        // Cleared first so that the next Update does not queue a second delayed call.
        shouldScheduleRetry = false;
        Logger.Log("Retrying in " + RETRY_TIMEOUT_IN_SECONDS + " seconds", Talvania.Utils.DebugLogType.Cloud);
        // MonoBehaviour.Invoke calls Connect by name after 10 seconds; Connect checks the user id
        // again, and StartConnection does nothing if the socket is alive by then.
        Invoke(Helpers.NameOf(new Action(Connect)), RETRY_TIMEOUT_IN_SECONDS);
    }

    #endregion
}
