// The start: plays Unity's part. It starts the server stand-in, builds the first scene, registers the
// scenes the flow loads and steps frames, printing the game's log.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Talvania.Server;
using UnityEngine;

public static class Program
{
    private const float FrameTime = 1f / 30f;

    /// <summary>
    /// dotnet run --project example [-- frameLimit] [--new-device]; without a limit it runs until stopped.
    /// As a new device no account is made before the start, so the game goes into the tutorial.
    /// </summary>
    public static int Main(string[] args)
    {
        int frameLimit = args.Length > 0 && int.TryParse(args[0], out int limit) ? limit : int.MaxValue;
        bool newDevice = Array.IndexOf(args, "--new-device") >= 0;

        // A fresh install on this machine: the game's files in a folder of their own.
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "talvania-example");
        PlayerPrefs.DeleteAll();

        GameServer server = new GameServer();
        server.Start(PortIfFree(ServerSettings.Instance.Domain), PortIfFree("http://" + ServerSettings.Instance.ChatServerURL));
        ServerSettings.Instance.Domain = server.Domain;
        ServerSettings.Instance.ChatServerURL = server.ChatServerURL;
        ServerSettings.Instance.RankingsDomain = server.Domain;
        Resources.Load<AmazonSettings>("AmazonSettings").BucketUrl = server.Domain + "/replays/download/";

        // The device already has an account on the server: a new player's, bound to the device's
        // id, as playing the tutorial once leaves it; not as a new device.
        if (!newDevice)
        {
            lock (server.State.Lock)
            {
                server.State.CreateUser(null)["uuid"] = UnityToAndroid.getUUID();
            }
        }

        GameScenes.RegisterScenes();
        GameScenes.CreateFirstScene();

        // Frames at 30 a second of real time, as the device would run them.
        HostLog log = new HostLog();
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        for (int frame = 0; frame < frameLimit && !EngineHost.QuitRequested; frame++)
        {
            EngineHost.RunUntil(() => false, 1, FrameTime);
            log.Observe();
            if (newDevice)
            {
                TutorialPlayer.Observe();
            }
            TapContinue();
            int ahead = (int)((frame + 1) * FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                System.Threading.Thread.Sleep(ahead);
            }
        }
        Debug.Log("[host] stopped after " + frameLimit + " frames");
        server.Stop();
        return 0;
    }

    private static int continueShownFrames;

    /// <summary>The player: taps the first load's Continue button once it has shown for a frame.</summary>
    private static void TapContinue()
    {
        UIButtonBase button = GameScenes.ContinueButton;
        continueShownFrames = button != null && button.IsVisible ? continueShownFrames + 1 : 0;
        if (continueShownFrames == 2)
        {
            Debug.Log("[player] taps Continue");
            button.Press();
        }
    }

    /// <summary>The port of a ServerSettings address when it is free, else 0 (a free one).</summary>
    private static int PortIfFree(string address)
    {
        int port = new Uri(address).Port;
        try
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, port);
            probe.Start();
            probe.Stop();
            return port;
        }
        catch (SocketException)
        {
            return 0;
        }
    }

    /// <summary>What the host sees between frames: the scene loaded, the splash sprites hidden, the kingdom shown.</summary>
    private sealed class HostLog
    {
        private string scene = "";
        private SimpleSprite[] splashes;
        private string[] splashNames;
        private int kingdomFrames;

        public void Observe()
        {
            if (Application.loadedLevelName != scene)
            {
                scene = Application.loadedLevelName;
                Debug.Log("[host] scene \"" + scene + "\" loaded at " + Time.time.ToString("0.0") + " s");
            }
            if (splashes == null)
            {
                splashes = Array.FindAll(UnityEngine.Object.FindObjectsOfType<SimpleSprite>(), sprite => sprite.name.StartsWith("Splash"));
                splashNames = Array.ConvertAll(splashes, sprite => sprite.name);
            }
            for (int i = 0; i < splashes.Length; i++)
            {
                if ((object)splashes[i] != null && splashes[i].IsHidden())
                {
                    Debug.Log("[host] splash \"" + splashNames[i] + "\" hidden at " + Time.time.ToString("0.0") + " s");
                    splashes[i] = null;
                }
            }
            MyKingdomManager kingdom = MyKingdomManager.Instance;
            // Reported on the frame after the town counts as loaded, once the HUD has read it.
            if (kingdom != null && kingdom.IsTownLoaded && ++kingdomFrames == 2)
            {
                Debug.Log("[host] My Kingdom shown: " + kingdom.Buildings.Count + " buildings, main building " + kingdom.MainBuilding.name
                    + ", HUD " + GameScenes.HudResources());
            }
        }
    }
}
