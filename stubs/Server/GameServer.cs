// Stand-in for the game's server: the HTTP server and the chat server, on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Talvania.Server
{
    /// <summary>
    /// Serves the game's routes over HTTP on 127.0.0.1 and runs the chat server beside it. A
    /// request is "POST /route/userId[/enemyId]" with a form whose "data" field holds the
    /// parameters as JSON; the answer is a JSON table with "code" first. An unknown route answers
    /// 404 and a failure inside the server 500, as the game's services expect of HTTP errors.
    /// </summary>
    public class GameServer
    {
        public const string HOST = "127.0.0.1";

        private readonly GameState state;
        private readonly GameRoutes routes;
        private HttpListener listener;
        private Thread listenThread;
        private ChatServer chat;

        /// <summary>
        /// A server seeded from the given data file, or from its own seed.json when none is given.
        /// </summary>
        public GameServer(string seedPath = null)
        {
            state = GameState.Load(seedPath);
            routes = new GameRoutes(state);
        }

        public int Port { get; private set; }

        public int ChatPort { get; private set; }

        public bool IsRunning
        {
            get { return listener != null && listener.IsListening; }
        }

        /// <summary>
        /// The address the game's ServerSettings.Domain takes.
        /// </summary>
        public string Domain
        {
            get { return "http://" + HOST + ":" + Port; }
        }

        /// <summary>
        /// What the game's ServerSettings.ChatServerURL takes: host and port, without the scheme.
        /// </summary>
        public string ChatServerURL
        {
            get { return HOST + ":" + ChatPort; }
        }

        public GameState State
        {
            get { return state; }
        }

        /// <summary>
        /// Starts both servers; a port of 0 takes a free one.
        /// </summary>
        public void Start(int port = 0, int chatPort = 0)
        {
            Port = port > 0 ? port : GetFreePort();
            listener = new HttpListener();
            listener.Prefixes.Add(Domain + "/");
            listener.Start();
            listenThread = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
            listenThread.Start();

            chat = new ChatServer(state);
            chat.Start(chatPort > 0 ? chatPort : GetFreePort());
            ChatPort = chat.Port;
            Log("Game server on " + Domain + ", chat on ws://" + ChatServerURL);
        }

        public void Stop()
        {
            if (chat != null)
            {
                chat.Stop();
                chat = null;
            }

            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        public static int GetFreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Listen()
        {
            HttpListener current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                string[] segments = context.Request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries)
                    .Select(Uri.UnescapeDataString).ToArray();
                string route = segments.Length >= 2 ? segments[0] + "/" + segments[1] : string.Join("/", segments);
                string[] ids = segments.Skip(2).ToArray();
                if (!routes.HasRoute(route))
                {
                    Log(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> 404");
                    Reply(context, 404, "text/plain", "404 Not Found: " + route);
                    return;
                }

                Dictionary<string, string> form = FormReader.Read(context.Request);
                string dataText;
                JsonObject data = form.TryGetValue("data", out dataText) ? Json.Parse(dataText) as JsonObject : null;
                JsonObject answer = routes.Handle(route, ids, data);
                if (answer == null)
                {
                    // A known route with nothing to give, such as a replay that was never kept.
                    Log(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> 404");
                    Reply(context, 404, "text/plain", "404 Not Found: " + context.Request.Url.AbsolutePath);
                    return;
                }

                Log("POST /" + route + (ids.Length > 0 ? "/" + string.Join("/", ids) : string.Empty) + " -> " + Json.GetString(answer, "code"));
                Reply(context, 200, "application/json", Json.Write(answer));
            }
            catch (Exception exception)
            {
                Log("500 " + exception);
                Reply(context, 500, "text/plain", "500 Internal Server Error: " + exception.Message);
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            try
            {
                byte[] body = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType + "; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                // The client has gone; nothing to answer.
            }
        }

        public static void Log(string message)
        {
            Console.WriteLine("[server] " + message);
        }
    }
}
