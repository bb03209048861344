/*
 * Wraps a WebSocketSharp socket to the chat server. StartConnection builds the socket, hooks its
 * events and connects; Close unhooks the events and closes the socket. Socket events become the
 * Connected, Disconnected and NotificationReceived actions, and incoming text is JSON-decoded and
 * turned into a notification by NotificationFactory. On open it sends a RegisterMessage with the
 * user, guild and current language.
 */
using System;
using System.Collections;
using Talvania.Utils;
using UnityEngine;
using WebSocketSharp;
using Logger = Talvania.Utils.Logger;

public class Messenger
{
    /// <summary>
    /// Public delegate fields assigned by the owner; they are invoked from WebSocketSharp's event
    /// callbacks.
    /// </summary>
    public Action<INotificaton> NotificationReceived;
    public Action Connected;
    public Action Disconnected;

    private WebSocket webSocket;
    private NotificationFactory notificationFactory = new NotificationFactory();
    

    public Messenger()
    {
    }

    private bool IsConnected
    {
        // False before the first StartConnection, and otherwise whatever WebSocketSharp reports
        // for IsAlive.
        get { return webSocket != null && webSocket.IsAlive; }
    }

    private string UserId
    {
        get { return DragonSessionInformation.Instance.UserId; }
    }

    private string GuildId
    {
        get
        {
            // Empty when there is no guild member info; HandleOnOpen then registers the user with
            // the guild id None.
            if (DragonGlobalParams.Instance.CurrentGuildMemberInfo != null)
            {
                return DragonGlobalParams.Instance.CurrentGuildMemberInfo.guildId;
            }
            return string.Empty;
        }
    }

    #region Connection

    public void StartConnection()
    {
        // Skipped while the socket is alive; otherwise a brand-new socket is created and
        // connected.
        if (!IsConnected)
        {
            Initialize();
            Connect();
        }
    }

    public void Close()
    {
        if (IsConnected)
        {
            Logger.Log("connection to server has been closed", Talvania.Utils.DebugLogType.Cloud);
            // Handlers are removed before closing, so this close raises no Disconnected event and
            // Chat schedules no reconnect.
            UnRegisterCallBacks();
            webSocket.Close();
        }
    }

    public void Send(IMessage message)
    {
        Logger.Log("Sending Message: " + message.ToString(), Talvania.Utils.DebugLogType.Cloud);
        webSocket.Send(JSON.JsonEncode(message.ToHashtable()));
    }

    #endregion

    #region Private Methods

    private void Connect()
    {
        Logger.Log("Trying to connect to chat server", Talvania.Utils.DebugLogType.Cloud);
        // WebSocketSharp's Connect is synchronous; the outcome is reported through OnOpen, OnError
        // or OnClose.
        webSocket.Connect();
    }

    private void Initialize()
    {
        Logger.Log("Starting websocket server at ws://" + ServerSettings.Instance.ChatServerURL, Talvania.Utils.DebugLogType.Cloud);
        webSocket = new WebSocket ("ws://" + ServerSettings.Instance.ChatServerURL);
        RegisterCallBacks();
    }

    #endregion

    #region WebSocket Callbacks

    private void RegisterCallBacks()
    {
        webSocket.OnOpen += HandleOnOpen;
        webSocket.OnClose += HandleOnClose;
        webSocket.OnError += HandleOnError;
        webSocket.OnMessage += HandleOnMessage;
    }

    private void UnRegisterCallBacks()
    {
        webSocket.OnOpen -= HandleOnOpen;
        webSocket.OnClose -= HandleOnClose;
        webSocket.OnError -= HandleOnError;
        webSocket.OnMessage -= HandleOnMessage;
    }

    private void HandleOnOpen(object sender, EventArgs e)
    {
        Logger.Log("succesfully connected to chat server. (UserId, GuildId): " + UserId + ", " + GuildId, DebugLogType.Cloud);
        string language = Locator.LangClient.CurrentLang.ToString();
        // Connected runs before the registration is sent, so listeners see the Online state before
        // the server receives the RegisterMessage.
        if (Connected != null)
        {
            Connected.Invoke();
        }
        if (!string.IsNullOrEmpty(GuildId))
        {
            Send(new RegisterMessage(UserId, GuildId, language));
        }
        else
        {
            Send(new RegisterMessage(UserId, "None", language));
        }
    }

    private void HandleOnClose(object sender, CloseEventArgs e)
    {
        Logger.Log("connection to chat server was closed", DebugLogType.Cloud);
        if (Disconnected != null)
        {
            Disconnected.Invoke();
        }
    }

    private void HandleOnError(object sender, WebSocketSharp.ErrorEventArgs e)
    {
        Debug.LogWarning("Error at " + GetType() + ": " + e.Message + "");
        // Disconnected is raised only when the socket is no longer alive, so an error on a live
        // connection triggers no retry.
        if (!IsConnected && Disconnected != null)
        {
            Disconnected.Invoke();
        }
    }

    private void HandleOnMessage(object sender, MessageEventArgs e)
    {
        try
        {
            // Any decode, cast or factory exception is logged and the message is dropped. A null
            // notification is still passed on, and NotificationHandler's type checks ignore it.
            INotificaton notification = notificationFactory.GetNotification((Hashtable) JSON.JsonDecode(e.Data));
            if (NotificationReceived != null)
            {
                NotificationReceived.Invoke(notification);
            }
        }
        catch (Exception e1)
        {
            Debug.LogException(e1);
        }
    }

    #endregion
}
