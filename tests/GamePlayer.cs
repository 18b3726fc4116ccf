using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The game runs on the engine stand-in's static Host, so game tests run one at a time.</summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection { }

    /// <summary>
    /// The server stand-in as its own process on a free loopback port, with the game's data tables.
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        readonly Process process;
        public readonly int Port;

        public ServerProcess()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Game.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // The tests' own build configuration (bin/<Configuration>/<framework>/) is the server's too.
            string configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            string server = Path.Combine(root, "stubs", "Server", "bin", configuration, "net10.0", "Server.dll");
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(server);
            start.ArgumentList.Add("0");
            start.ArgumentList.Add(Path.Combine(root, "GooglePlayGames", "Data"));
            process = Process.Start(start);
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("listening on "))
            {
            }
            if (line == null)
                throw new InvalidOperationException("the server stand-in did not start");
            Port = new Uri(line.Substring("listening on ".Length)).Port;
            // Its log is read on so that it never waits for a full pipe.
            new System.Threading.Thread(() => process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// One player's game from the start of the program: its own data folder (stored settings and
    /// patched tables), the server setting pointing at the stand-in, and a sign-in account setting.
    /// </summary>
    public sealed class GamePlayer : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

        public GamePlayer(ServerProcess server, string googleAccount = null)
        {
            Environment.SetEnvironmentVariable("TCG_SERVER_URL", "http://127.0.0.1:" + server.Port);
            Environment.SetEnvironmentVariable("GPGS_ACCOUNT", googleAccount);
            Start();
        }

        /// <summary>
        /// Starts the program (again) on this player's data folder. The game's plain singletons
        /// outlive Host.Reset in the test process; a started program has them new.
        /// </summary>
        public void Start()
        {
            Host.Reset();
            // A frame's real pause leaves the server stand-in time to answer within the game's waits.
            Host.SleepPerFrameMs = 3;
            foreach (Type t in new[] { typeof(AccountManager), typeof(AccountCardInfoManager), typeof(InGamePlayData), typeof(InGameCardUseManager) })
                t.GetField("s_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", DataFolder);
            SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
        }

        public bool Shows(string path, float seconds = 60)
        {
            return Host.WaitUntil(() => Host.Find(path) != null, seconds);
        }

        public string Text(string path)
        {
            GameObject go = Host.Find(path);
            return go == null ? null : go.GetComponent<UILabel>().text;
        }

        public void Type(string path, string text)
        {
            Host.Send(path, "OnInput", text);
        }

        /// <summary>Guest sign-in from the sign-in choice; a new account then names itself.</summary>
        public void SignInAsGuest(string newNick = null)
        {
            Assert.True(Shows("PanelPopupSelectType(Clone)/btnGuest"));
            Host.Click("btnGuest");
            if (newNick != null)
                CreateNick(newNick);
        }

        public void CreateNick(string nick)
        {
            Assert.True(Shows("PanelPopupLogIn(Clone)/btnOk"));
            Type("PanelPopupLogIn(Clone)/labelID", nick);
            Host.Click("PanelPopupLogIn(Clone)/btnOk");
        }

        /// <summary>The music that plays (SoundManager's looping source).</summary>
        public static AudioSource Music()
        {
            return UnityEngine.Object.FindObjectsOfType<AudioSource>().First(s => s.isPlaying && s.loop);
        }

        public void Dispose()
        {
            Host.Reset();
            Environment.SetEnvironmentVariable("GPGS_ACCOUNT", null);
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
        }
    }
}
