// Stand-in for the game's chat server: a WebSocket server on loopback relaying messages by room.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Talvania.Server
{
    /// <summary>
    /// The chat: each client registers with its user, guild and language, and so belongs to the
    /// public room of its language and, in a guild, to the guild's room. A message is relayed to
    /// clients of its room, the sender included, as the notification the game reads ("type" a
    /// NotificationType name): "text" as TextMessage in the public room; "guildText" and
    /// "askForGizmo" as GuildTextMessage in the guild room, which keeps them as its history
    /// (sent as GuildHistory on registering); "sendGizmo" as SendGizmo; the membership messages
    /// change the guild in the server's state and go out as UserState to the user they change.
    /// The connections are .NET's own WebSockets: websocket-sharp's server hands a message that
    /// arrives while a session is opening to Delegate.BeginInvoke, which .NET doesn't support,
    /// and loses the session. Its client does the same with a message that arrives while its
    /// open handler runs, and the game registers from that handler (Messenger.HandleOnOpen); so
    /// a register is answered a moment later, as a server across the network would answer it,
    /// and the room's messages reach the client from then on.
    /// </summary>
    public class ChatServer
    {
        private const int HISTORY_LENGTH = 50;
        private const int REGISTER_ANSWER_DELAY_MILLISECONDS = 200;

        private readonly GameState state;
        private readonly Dictionary<string, ChatClient> clients = new Dictionary<string, ChatClient>();
        private readonly Dictionary<string, List<JsonObject>> guildHistories = new Dictionary<string, List<JsonObject>>();
        private HttpListener listener;
        private int sessionNumber;
        private int messageNumber;

        public ChatServer(GameState state)
        {
            this.state = state;
        }

        public int Port { get; private set; }

        public void Start(int port)
        {
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(AcceptAsync);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
            lock (clients)
            {
                foreach (ChatClient client in clients.Values)
                {
                    client.Socket.Abort();
                }
                clients.Clear();
            }
        }

        private class ChatClient
        {
            public WebSocket Socket;
            public string UserId = string.Empty;
            public string GuildId = string.Empty;
            public string Language = string.Empty;
            public bool IsRegistered;
        }

        /// <summary>Takes each connection's upgrade to a WebSocket, then reads its messages.</summary>
        private async Task AcceptAsync()
        {
            HttpListener current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await current.GetContextAsync();
                }
                catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException || exception is InvalidOperationException)
                {
                    return;
                }
                if (!context.Request.IsWebSocketRequest)
                {
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                    continue;
                }
                _ = Task.Run(() => ServeAsync(context));
            }
        }

        private async Task ServeAsync(HttpListenerContext context)
        {
            WebSocket socket;
            try
            {
                socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
            }
            catch (Exception exception) when (exception is WebSocketException || exception is HttpListenerException)
            {
                GameServer.Log("chat: error " + exception.Message);
                return;
            }
            string sessionId = "session" + Interlocked.Increment(ref sessionNumber);
            lock (clients)
            {
                clients[sessionId] = new ChatClient { Socket = socket };
            }
            byte[] buffer = new byte[8192];
            StringBuilder text = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                        break;
                    }
                    text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    if (result.EndOfMessage)
                    {
                        Receive(sessionId, text.ToString());
                        text.Clear();
                    }
                }
            }
            catch (Exception exception) when (exception is WebSocketException || exception is ObjectDisposedException || exception is HttpListenerException)
            {
                GameServer.Log("chat: connection lost: " + exception.Message);
            }
            Close(sessionId);
        }

        private void Close(string sessionId)
        {
            lock (clients)
            {
                clients.Remove(sessionId);
            }
        }

        private void Receive(string sessionId, string text)
        {
            JsonObject message;
            try
            {
                message = Json.Parse(text) as JsonObject;
            }
            catch (System.Text.Json.JsonException)
            {
                GameServer.Log("chat: not JSON: " + text);
                return;
            }

            lock (clients)
            {
                ChatClient client;
                if (message == null || !clients.TryGetValue(sessionId, out client))
                {
                    return;
                }

                string type = Json.GetString(message, "type");
                JsonObject body = Json.GetObject(message, "body") ?? new JsonObject();
                GameServer.Log("chat: " + type + " from " + Json.GetString(body, "userId"));
                lock (state.Lock)
                {
                    Handle(sessionId, client, type, body);
                }
            }
        }

        private void Handle(string sessionId, ChatClient client, string type, JsonObject body)
        {
            string userId = Json.GetString(body, "userId", client.UserId);
            switch (type)
            {
                case "register":
                    client.UserId = userId;
                    client.GuildId = GetGuildId(body);
                    client.Language = Json.GetString(body, "language");
                    Task.Delay(REGISTER_ANSWER_DELAY_MILLISECONDS).ContinueWith(task => AnswerRegister(sessionId, client));
                    break;

                case "text":
                    string language = Json.GetString(body, "language", client.Language);
                    RelayToRoom(null, c => c.Language == language, new JsonObject
                    {
                        ["type"] = "TextMessage",
                        ["message"] = GetUserMessage(userId, Json.GetString(body, "text"), null)
                    });
                    break;

                case "guildText":
                case "askForGizmo":
                {
                    string guildId = GetGuildId(body, client.GuildId);
                    JsonObject entry = GetUserMessage(userId, Json.GetString(body, "text"), type == "askForGizmo" ? "AskForGizmo" : "Text");
                    AddToHistory(guildId, entry);
                    RelayToGuild(null, guildId, new JsonObject { ["type"] = "GuildTextMessage", ["message"] = entry.DeepClone() });
                    break;
                }

                case "sendGizmo":
                {
                    string guildId = GetGuildId(body, client.GuildId);
                    string requestId = Json.GetString(body, "requestId");
                    JsonObject request = GetHistory(guildId).FirstOrDefault(entry => Json.GetString(entry, "_id") == requestId);
                    string receiverId = request == null ? string.Empty : Json.GetString(request, "senderId");
                    if (request != null)
                    {
                        request["type"] = "Text";
                        GiveGizmo(userId, receiverId, requestId, Json.GetString(body, "gizmoId"));

                        // The guild reads the gift as a "SentGizmo" line whose legacyId marks the
                        // request as answered.
                        JsonObject sent = GetUserMessage(userId, string.Empty, "SentGizmo");
                        sent["legacyId"] = requestId;
                        sent["gizmoId"] = Json.GetString(body, "gizmoId");
                        sent["receiverId"] = receiverId;
                        sent["receiverName"] = GetUserName(receiverId);
                        AddToHistory(guildId, sent);
                        RelayToGuild(null, guildId, new JsonObject { ["type"] = "GuildTextMessage", ["message"] = sent.DeepClone() });
                    }

                    RelayToGuild(sessionId, guildId, new JsonObject
                    {
                        ["type"] = "SendGizmo",
                        ["id"] = requestId,
                        ["date"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                        ["guildId"] = guildId,
                        ["sender"] = new JsonObject { ["id"] = userId, ["name"] = GetUserName(userId) },
                        ["receiver"] = new JsonObject { ["id"] = receiverId, ["name"] = GetUserName(receiverId) },
                        ["gizmoId"] = Json.GetString(body, "gizmoId")
                    });
                    break;
                }

                case "join":
                    SetMembership(userId, GetGuildId(body), "Regular");
                    SendUserState(userId);
                    break;

                case "leave":
                    SetMembership(userId, string.Empty, "NoMember");
                    SendUserState(userId);
                    break;

                case "kickOut":
                case "promote":
                case "demote":
                case "promoteToLeader":
                {
                    string affectedId = Json.GetString(body, "affectedId");
                    if (type == "kickOut")
                    {
                        SetMembership(affectedId, string.Empty, "NoMember");
                    }
                    else
                    {
                        SetMembership(affectedId, client.GuildId, type == "promote" ? "Officer" : type == "demote" ? "Regular" : "Leader");
                    }

                    SendUserState(affectedId);
                    if (type == "promoteToLeader")
                    {
                        // The leader hands the guild over and stays on as an officer.
                        SetMembership(userId, client.GuildId, "Officer");
                        SendUserState(userId);
                    }
                    break;
                }

                default:
                    GameServer.Log("chat: unknown message type " + type);
                    break;
            }
        }

        /// <summary>
        /// The answer to a register: the user's state and the guild's history; the client is in
        /// its rooms from then on.
        /// </summary>
        private void AnswerRegister(string sessionId, ChatClient client)
        {
            lock (clients)
            {
                lock (state.Lock)
                {
                    client.IsRegistered = true;
                    SendTo(sessionId, GetUserState(client.UserId));
                    if (client.GuildId.Length > 0)
                    {
                        SendTo(sessionId, new JsonObject
                        {
                            ["type"] = "GuildHistory",
                            ["history"] = new JsonArray(GetHistory(client.GuildId).Select(entry => (JsonNode)entry.DeepClone()).ToArray())
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The gizmo sent for a request goes to the requester's unused gizmos, under the request's
        /// id; both members' gizmo counts grow.
        /// </summary>
        private void GiveGizmo(string senderId, string receiverId, string requestId, string gizmoId)
        {
            JsonObject sender = state.FindUser(senderId);
            JsonObject receiver = state.FindUser(receiverId);
            if (sender == null || receiver == null)
            {
                return;
            }

            JsonArray gizmos = Json.GetArray(receiver, "gizmos");
            if (gizmos == null)
            {
                gizmos = new JsonArray();
                receiver["gizmos"] = gizmos;
            }

            gizmos.Add(new JsonObject { ["id"] = requestId, ["gizmo"] = gizmoId, ["sender"] = Json.GetString(sender, "userName") });
            sender["gizmosDonated"] = Json.GetInt(sender, "gizmosDonated") + 1;
            receiver["gizmosReceived"] = Json.GetInt(receiver, "gizmosReceived") + 1;
        }

        private static string GetGuildId(JsonObject body, string fallback = "")
        {
            string guildId = Json.GetString(body, "guildId", fallback);
            return guildId == "None" ? string.Empty : guildId;
        }

        /// <summary>
        /// A chat line as the game's messages read it: its id, sender, sender's name and rider
        /// family, date (Unix seconds) and content.
        /// </summary>
        private JsonObject GetUserMessage(string userId, string text, string guildMessageType)
        {
            JsonObject user = state.FindUser(userId);
            JsonObject guild = user == null ? null : state.FindGuild(Json.GetString(user, "guildId"));
            var message = new JsonObject
            {
                ["_id"] = "msg" + (++messageNumber),
                ["senderId"] = userId,
                ["userName"] = GetUserName(userId),
                ["riderFamily"] = user == null ? "Fire" : Json.GetString(user, "riderFamily", "Fire"),
                ["date"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["content"] = text,
                ["guildName"] = guild == null ? string.Empty : Json.GetString(guild, "guildName")
            };

            if (guildMessageType != null)
            {
                message["type"] = guildMessageType;
                message["issuerMemberType"] = user == null ? "Regular" : Json.GetString(user, "guildMemberType", "Regular");
            }

            return message;
        }

        private string GetUserName(string userId)
        {
            JsonObject user = state.FindUser(userId);
            return user == null ? userId : Json.GetString(user, "userName");
        }

        private JsonObject GetUserState(string userId)
        {
            JsonObject user = state.FindUser(userId);
            string guildId = user == null ? string.Empty : Json.GetString(user, "guildId");
            return new JsonObject
            {
                ["type"] = "UserState",
                ["userId"] = userId,
                ["memberType"] = guildId.Length == 0 ? "NoMember" : Json.GetString(user, "guildMemberType", "Regular"),
                ["guildId"] = guildId
            };
        }

        /// <summary>
        /// Moves the user into the guild with that rank, or out of any guild for an empty id.
        /// </summary>
        private void SetMembership(string userId, string guildId, string memberType)
        {
            JsonObject user = state.FindUser(userId);
            if (user == null)
            {
                return;
            }

            JsonObject oldGuild = state.FindGuild(Json.GetString(user, "guildId"));
            if (oldGuild != null)
            {
                GameState.RemoveFromArray(Json.GetArray(oldGuild, "members"), userId);
            }

            JsonObject newGuild = state.FindGuild(guildId);
            if (newGuild == null)
            {
                user["guildId"] = string.Empty;
                user["guildMemberType"] = "NoMember";
                return;
            }

            JsonArray members = Json.GetArray(newGuild, "members");
            if (members == null)
            {
                members = new JsonArray();
                newGuild["members"] = members;
            }

            members.Add(userId);
            user["guildId"] = guildId;
            user["guildMemberType"] = memberType;
        }

        private List<JsonObject> GetHistory(string guildId)
        {
            List<JsonObject> history;
            if (!guildHistories.TryGetValue(guildId, out history))
            {
                history = new List<JsonObject>();
                guildHistories[guildId] = history;
            }

            return history;
        }

        private void AddToHistory(string guildId, JsonObject entry)
        {
            List<JsonObject> history = GetHistory(guildId);
            history.Add((JsonObject)entry.DeepClone());
            if (history.Count > HISTORY_LENGTH)
            {
                history.RemoveAt(0);
            }
        }

        /// <summary>
        /// The game reads a UserState as its own player's guild and rank, so it goes only to the
        /// clients of the user it tells of; their room follows the user's guild.
        /// </summary>
        private void SendUserState(string userId)
        {
            JsonObject userState = GetUserState(userId);
            foreach (KeyValuePair<string, ChatClient> client in clients.Where(pair => pair.Value.UserId == userId).ToList())
            {
                client.Value.GuildId = Json.GetString(userState, "guildId");
                SendTo(client.Key, userState);
            }
        }

        private void RelayToGuild(string senderSessionId, string guildId, JsonObject notification)
        {
            if (guildId.Length > 0)
            {
                RelayToRoom(senderSessionId, client => client.GuildId == guildId, notification);
            }
        }

        /// <summary>
        /// Sends to every registered client the room test picks, except the sender.
        /// </summary>
        private void RelayToRoom(string senderSessionId, Func<ChatClient, bool> isInRoom, JsonObject notification)
        {
            foreach (KeyValuePair<string, ChatClient> client in clients.ToList())
            {
                if (client.Key != senderSessionId && client.Value.IsRegistered && isInRoom(client.Value))
                {
                    SendTo(client.Key, notification);
                }
            }
        }

        /// <summary>
        /// Sends are made under the clients' lock, one at a time, as a WebSocket takes them.
        /// </summary>
        private void SendTo(string sessionId, JsonObject notification)
        {
            ChatClient client;
            if (!clients.TryGetValue(sessionId, out client) || client.Socket.State != WebSocketState.Open)
            {
                return;
            }
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(Json.Write(notification));
                client.Socket.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception exception) when (exception is WebSocketException || exception is ObjectDisposedException)
            {
                GameServer.Log("chat: not sent to a lost connection: " + exception.Message);
            }
        }
    }
}
