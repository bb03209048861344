using System;
using System.IO;
using System.Runtime.CompilerServices;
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
        ServerSettings.Instance.RankingsDomain = Server.Domain;
    }

    /// <summary>The folder of Talvania.sln, above this source file or the working directory.</summary>
    public static string RepositoryRoot
    {
        get
        {
            foreach (string start in new[] { Path.GetDirectoryName(SourceFile()), Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo directory = new DirectoryInfo(start); directory != null; directory = directory.Parent)
                {
                    if (File.Exists(Path.Combine(directory.FullName, "Talvania.sln")))
                    {
                        return directory.FullName;
                    }
                }
            }
            throw new DirectoryNotFoundException("Talvania.sln");
        }
    }

    private static string SourceFile([CallerFilePath] string path = "")
    {
        return path;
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
