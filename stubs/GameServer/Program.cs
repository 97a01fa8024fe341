// Stand-in for the game server and login server: the console program.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Melvitor;

namespace GameServer
{
    /// <summary>
    /// Starts the login server and the game server on 127.0.0.1 (ports 2005 and 7001, or those
    /// given as arguments) over one world, and runs until stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var loginPort = args.Length > 0 ? int.Parse(args[0]) : 2005;
            var gamePort = args.Length > 1 ? int.Parse(args[1]) : 7001;
            using var host = ServerHost.Start(IPAddress.Loopback, loginPort, gamePort, FindSettings());
            Console.WriteLine("Server stand-in running; press Ctrl+C to stop.");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            return 0;
        }

        static string FindSettings()
        {
            var dir = AppContext.BaseDirectory;
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                var path = Path.Combine(d.FullName, "stubs", "GameServer", "settings.json");
                if (File.Exists(path)) return path;
                path = Path.Combine(d.FullName, "settings.json");
                if (File.Exists(path)) return path;
            }
            return null;
        }
    }

    /// <summary>
    /// The login server and the game server over one world, with the game data loaded.
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        public World World { get; private set; }
        public Server LoginServer { get; private set; }
        public Server GameServer { get; private set; }

        /// <summary>
        /// Starts both servers (port 0 takes a free port). The game server's entry in the server
        /// list points at the game server's real address and port.
        /// </summary>
        public static ServerHost Start(IPAddress address, int loginPort, int gamePort, string settingsPath = null, string dataPath = null)
        {
            // Registers every model family of the loaded assemblies.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZalreRen.Models.CoreModels.PlayerDataCache).TypeHandle);
            ObjectType.InitializeAll();
            GameData.Load(dataPath);

            var world = new World();
            if (settingsPath != null)
                world.LoadSettings(settingsPath);
            if (world.Servers.Count == 0)
                world.Servers.Add(new ServerEntry());

            var host = new ServerHost { World = world };
            host.LoginServer = new Server("LoginServer", world);
            Features.Login.RegisterLoginServer(host.LoginServer);
            host.GameServer = new Server("GameServer", world);
            Features.Login.RegisterGameServer(host.GameServer);
            FeatureRegistry.RegisterAll(host.GameServer);

            host.LoginServer.Start(address, loginPort);
            host.GameServer.Start(address, gamePort);
            foreach (var entry in world.Servers)
            {
                entry.Ip = address.ToString();
                entry.Port = host.GameServer.Port;
            }
            return host;
        }

        public void Dispose()
        {
            LoginServer?.Stop();
            GameServer?.Stop();
        }
    }

    /// <summary>
    /// The game server's features: every static class in namespace GameServer.Features with a
    /// method `public static void Register(Server server)` adds its handlers.
    /// </summary>
    public static class FeatureRegistry
    {
        public static void RegisterAll(Server server)
        {
            foreach (var type in typeof(FeatureRegistry).Assembly.GetTypes())
            {
                if (type.Namespace != "GameServer.Features" || !type.IsAbstract || !type.IsSealed)
                    continue;
                var register = type.GetMethod("Register", new[] { typeof(Server) });
                register?.Invoke(null, new object[] { server });
            }
        }
    }

    /// <summary>
    /// Loads the game data file that the client also loads (data/data.json at the repository root).
    /// </summary>
    public static class GameData
    {
        public static string FindDataFile()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                var path = Path.Combine(d.FullName, "Data", "data.json");
                if (File.Exists(path)) return path;
            }
            return null;
        }

        public static void Load(string path = null)
        {
            path ??= FindDataFile();
            DataStorage.Clear(false);
            if (path != null && File.Exists(path))
                DataStorage.Load(File.ReadAllText(path));
        }
    }
}
