using System;
using System.IO;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a fresh engine world, a fresh server stand-in on free loopback ports, and the
/// game's ServerSettings pointed at it.
/// </summary>
public sealed class GameHost : IDisposable
{
    public GameServer Server { get; }

    public GameHost()
    {
        EngineHost.Reset();
        EngineHost.ResourcesFolder = Path.Combine(RepositoryRoot, "Resources");
        EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "talvania-tests");
        PlayerPrefs.DeleteAll();
        Server = new GameServer();
        Server.Start();
        ServerSettings.Instance.Domain = Server.Domain;
        ServerSettings.Instance.ChatServerURL = Server.ChatServerURL;
    }

    public static string RepositoryRoot
    {
        get
        {
            DirectoryInfo directory = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "Talvania.sln")))
            {
                directory = directory.Parent;
            }
            return directory.FullName;
        }
    }

    /// <summary>Steps frames until the condition holds; fails the test when it never does.</summary>
    public void RunUntil(Func<bool> condition, int maxFrames = 3000)
    {
        Assert.True(EngineHost.RunUntil(condition, maxFrames), "the condition was not reached in " + maxFrames + " frames");
    }

    public void Dispose()
    {
        EngineHost.Reset();
        Server.Stop();
    }
}
