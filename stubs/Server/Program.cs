// Stand-in for the game's server: the command line that starts it.
using System;
using System.Threading;

namespace Talvania.Server
{
    /// <summary>
    /// dotnet run --project stubs/Server [port] [chatPort] [seed.json]
    /// Without ports it uses the ones of Resources/ServerSettings.json (8080 and 8081); 0 takes a
    /// free one. It runs until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public const int DEFAULT_PORT = 8080;
        public const int DEFAULT_CHAT_PORT = 8081;

        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DEFAULT_PORT;
            int chatPort = args.Length > 1 ? int.Parse(args[1]) : DEFAULT_CHAT_PORT;
            string seedPath = args.Length > 2 ? args[2] : null;

            var server = new GameServer(seedPath);
            server.Start(port, chatPort);
            Console.WriteLine("Domain: " + server.Domain);
            Console.WriteLine("ChatServerURL: " + server.ChatServerURL);
            Console.WriteLine("Press Ctrl+C to stop.");

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
