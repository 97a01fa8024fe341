using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Threading;
using GameServer;
using Start;
using UnityEngine;

namespace Tests.Game
{
    /// <summary>
    /// The game as a player runs it: the server stand-in on free loopback ports and the client
    /// started by Start's Boot, driven through the console screen.
    /// </summary>
    public sealed partial class GameSession : IDisposable
    {
        public ServerHost Host { get; }

        /// <summary>The exceptions the game logged (the player loop logs and goes on).</summary>
        public System.Collections.Generic.List<string> Exceptions { get; } = new();

        void OnLog(string text, string stack, LogType type)
        {
            if (type == LogType.Exception)
                Exceptions.Add(text);
        }

        public GameSession(bool useLoginServer = true)
        {
            Engine.Reset();
            Application.logMessageReceived += OnLog;
            // Each session is a fresh install: no user id remembered from an earlier one.
            PlayerPrefs.DeleteAll();
            // The game's signals are static (one session per process in the game): every channel
            // of the global tree is emptied, so listeners of an earlier session (some are never
            // removed, e.g. NetworkSubSystem's) no longer hear, and no value is left set.
            ResetGlobalChannels();
            var repo = FindRepo();
            Host = ServerHost.Start(IPAddress.Loopback, 0, 0, Path.Combine(repo, "stubs", "GameServer", "settings.json"), Path.Combine(repo, "Data", "data.json"));
            Host.LoginServer.Log = Host.GameServer.Log = _ => { };
            Boot.Start(new BootSettings
            {
                LoginPort = Host.LoginServer.Port,
                GamePort = Host.GameServer.Port,
                UseLoginServer = useLoginServer,
                DataFolder = Path.Combine(repo, "Data"),
            });
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            Host.Dispose();
            Engine.Reset();
            // A game that signed in leaves the started signal set; the next game starts without it.
            global::Rexes.SystemStarted.Value = false;
        }

        /// <summary>
        /// Runs frames until the condition holds (false when the wall-clock time runs out first:
        /// the server answers in real time).
        /// </summary>
        public bool RunUntil(Func<bool> condition, double seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Engine.Step();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Runs until the text shows on the screen.
        /// </summary>
        public bool WaitFor(string text, double seconds = 60) => RunUntil(() => ConsoleScreen.ScreenContains(text), seconds);

        /// <summary>
        /// Runs the action with the error stream captured (a queued action logs its throw there, not to
        /// Exceptions) and returns what was written to it.
        /// </summary>
        public static string ErrorStreamWhile(Action act)
        {
            var errors = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(errors);
            try { act(); }
            finally { Console.SetError(stderr); }
            return errors.ToString();
        }

        public void Click(string path)
        {
            // A talk is tapped on as a player does, once its line has typed out (a tap while it types
            // only completes the line).
            var talk = path.EndsWith("ClickMask") ? ConsoleScreen.Find(path)?.GetComponentInParent<ZalreRenPanel.TalkPanelBase>() : null;
            if (talk != null)
                RunUntil(() => (bool)typeof(ZalreRenPanel.TalkPanelBase).GetField("IsTextEnd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(talk), 10);
            if (!ConsoleScreen.Click(path, out var error))
                throw new InvalidOperationException($"click {path}: {error}\n{ConsoleScreen.Render()}");
            Engine.Step();
        }

        public void Type(string path, string text)
        {
            if (!ConsoleScreen.Type(path, text, out var error))
                throw new InvalidOperationException($"type {path}: {error}\n{ConsoleScreen.Render()}");
        }

        public string Screen => ConsoleScreen.Render();

        /// <summary>
        /// Waits for the login panel, signs the user in through the login server and enters the
        /// game server shown; ends once the login panel has moved on.
        /// </summary>
        public void LogIn(string user)
        {
            if (!RunUntil(() => IsVisible("inputName")))
                throw new InvalidOperationException("no login panel\n" + Screen);
            Type("inputName", user);
            Click("loginBtn");
            // The server list arrives after the sign-in; entering before it has no server to enter.
            if (!RunUntil(() => IsVisible("enterBtn") && ConsoleScreen.ScreenContains(Host.World.Servers[0].Name)))
                throw new InvalidOperationException("login did not reach the server choice\n" + Screen);
            Click("enterBtn");
            if (!RunUntil(() => !IsVisible("Panel_Login")))
                throw new InvalidOperationException("login did not move on\n" + Screen);
        }

        public static bool IsVisible(string path)
        {
            var go = ConsoleScreen.Find(path, out _);
            return go != null && ConsoleScreen.IsVisible(go);
        }

        static void ResetGlobalChannels()
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            var nodes = (System.Collections.IDictionary)typeof(Melvitor.Rex.RexTree).GetField("_nodes", flags).GetValue(Melvitor.Rex.RexTree.Global);
            foreach (var channel in nodes.Values)
            {
                var type = channel.GetType();
                ((System.Collections.IList)type.GetField("_callbacks", flags).GetValue(channel)).Clear();
                var valueType = type.GetGenericArguments()[0];
                type.GetMethod("Store", flags).Invoke(channel, new[] { valueType.IsValueType ? Activator.CreateInstance(valueType) : null });
                type.GetProperty("HasValue", flags).GetSetMethod(true).Invoke(channel, new object[] { false });
            }
        }

        internal static string FindRepo()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "ZalreRen.sln")))
                    return d.FullName;
            }
            throw new DirectoryNotFoundException("repository root");
        }
    }
}
