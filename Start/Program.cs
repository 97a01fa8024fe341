// The start: what the game's Unity scenes do. It builds the first scene (the application object
// with its subsystems and the UI root), registers the other scenes and the panel prefabs by the
// names the code loads them under, opens the hot-update panel (which loads the login scene) and
// runs the player loop with the console screen of the Unity stand-in.
using System;
using System.IO;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZalreRen.SubSystems;
using ZalreRen.System;

namespace Start
{
    /// <summary>
    /// Where the game connects to and where its data is.
    /// </summary>
    public class BootSettings
    {
        public string ServerIp = "127.0.0.1";
        public int LoginPort = 2005;
        public int GamePort = 7001;

        /// <summary>
        /// Sign in through the login server (server list, then the game server), as a player does.
        /// </summary>
        public bool UseLoginServer = true;

        /// <summary>
        /// The folder of the game data file (data.json); found by walking up from the program when
        /// null.
        /// </summary>
        public string DataFolder;
    }

    /// <summary>
    /// Builds the game's scenes.
    /// </summary>
    public static class Boot
    {
        public static GameObject Application { get; private set; }
        public static BootSettings Settings { get; private set; }

        /// <summary>
        /// Builds the first scene and opens the first panel; the player loop then runs the rest.
        /// </summary>
        public static void Start(BootSettings settings)
        {
            Settings = settings;
            Engine.DataFolder = settings.DataFolder ?? FindDataFolder();
            PanelPrefabs.Register();
            MapScene.Register();
            RegisterScenes();
            // A developer opens a panel that has no opener in the game (the GM panel, Panel_GM) from the editor.
            ConsoleScreen.AddCommand("show", "show <panel>               shows a panel by its name (UIManager.Instance.Show), as from the editor",
                name => UIManager.Instance.Show(name));

            // The subsystems start (DataManager provides itself) before any UI root looks for
            // them, as in the game, where the UI roots come with the later scenes.
            Application = BuildApplication(settings);
            Engine.Step();
            BuildUiRoot("SampleScene");
            Engine.Step();

            // The first scene's UI root has no panel of its own: the hot-update panel checks the
            // resources and then loads the login scene through the loading scene.
            UIManager.Instance.ShowHotFix();
        }

        /// <summary>
        /// The application object: every subsystem of the game on one object that survives scene
        /// loads. The object is built inactive and woken at once, as a loaded scene wakes its
        /// objects.
        /// </summary>
        static GameObject BuildApplication(BootSettings settings)
        {
            var app = new GameObject("Application");
            app.SetActive(false);
            app.AddComponent<UnityRexApplication>();
            app.AddComponent<AppSubSystem>();
            var network = app.AddComponent<NetworkSubSystem>();
            network.LocalIP = settings.ServerIp;
            network.isConnectLoginServer = settings.UseLoginServer;
            network.DefaultPort = settings.LoginPort;
            network.DefaultClientPort = settings.GamePort;
            app.AddComponent<DataSubSystem>();
            app.AddComponent<GUISubSystem>();
            app.AddComponent<PanelRequest>();
            app.AddComponent<ResourceSubSystem>();
            app.AddComponent<TickMgr>();
            app.AddComponent<DataManager>();
            // The spine factory is found by its object's name.
            var spine = new GameObject("SpineFactory");
            spine.transform.SetParent(app.transform);
            Prefabs.Fill(spine.AddComponent<SpineFactory>());
            // The object pool is found by its object's name.
            var pool = new GameObject("ObjectPool");
            pool.transform.SetParent(app.transform);
            pool.AddComponent<ObjectPool>();
            // The SDK bridge: the native SDK sends its callbacks to the object by its name.
            var sdk = new GameObject(SignInSdk.BridgeObject);
            sdk.transform.SetParent(app.transform);
            sdk.AddComponent<GSdk>();
            app.SetActive(true);
            return app;
        }

        /// <summary>
        /// A scene's UI root: a canvas with the scene's UIManager and the UIManagerInit that
        /// registers it and shows the scene's root panel.
        /// </summary>
        static GameObject BuildUiRoot(string name)
        {
            var root = new GameObject(name + "Canvas");
            root.AddComponent<RectTransform>();
            // The error panel sits in every UI root, kept (as the notice panel) but hidden; it wakes here,
            // while the root is active, and hears errors from then on.
            UnityEngine.Object.Instantiate(Prefabs.Load("Panel_ErrorMsg"), root.transform).name = "Panel_ErrorMsg";
            root.SetActive(false);
            root.AddComponent<Canvas>();
            // The notice panel sits in every scene's UI root; UIManager adopts it and keeps it shown.
            var tips = UnityEngine.Object.Instantiate(Prefabs.Load("Panel_MsgTips"), root.transform);
            tips.name = "Panel_MsgTips";
            var uiManager = root.AddComponent<UIManager>();
            uiManager.loadingObj = UnityEngine.Object.Instantiate(Prefabs.Load("UI/loading/LoadingPanel"), root.transform);
            uiManager.loadingObj.SetActive(false);
            root.AddComponent<UIManagerInit>();
            root.SetActive(true);
            uiManager.Hide("Panel_ErrorMsg");
            return root;
        }

        static void RegisterScenes()
        {
            // The loading scene: its panel loads the scene queued in DataManager.
            SceneRegistry.Register("LoadScene", () =>
            {
                var root = new GameObject("LoadSceneCanvas");
                root.AddComponent<RectTransform>();
                root.AddComponent<Canvas>();
                UnityEngine.Object.Instantiate(Prefabs.Load("UI/loading/LoadingPanel"), root.transform);
                // Its UIManagerInit takes the scene's own entry off DataManager's queue (it shows no panel).
                root.AddComponent<UIManagerInit>();
            });

            // The login scene: the config loader and the UI root that shows the login panel.
            SceneRegistry.Register("LoginScene", () =>
            {
                var config = new GameObject("LoadConfig");
                config.SetActive(false);
                var loadConfig = config.AddComponent<LoadConfig>();
                loadConfig.BinaryResoure = false;
                config.SetActive(true);
                BuildUiRoot("LoginScene");
            });

            // The map scene: the map and its network requests, and the UI root with the main panel.
            SceneRegistry.Register("GameMapScene", () =>
            {
                MapScene.Build();
                BuildUiRoot("GameMapScene");
            });

            // The fight scene: the UI root with the fight panel.
            SceneRegistry.Register("FightScene", () => BuildUiRoot("FightScene"));
        }

        static string FindDataFolder()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                var path = Path.Combine(d.FullName, "Data");
                if (File.Exists(Path.Combine(path, "data.json")))
                    return path;
            }
            return Path.Combine(AppContext.BaseDirectory, "Data");
        }
    }

    public static class Program
    {
        /// <summary>
        /// Starts the game against the server stand-in (127.0.0.1:2005 and :7001, or the ports
        /// given) and hands the console to the player.
        /// </summary>
        public static int Main(string[] args)
        {
            var settings = new BootSettings();
            if (args.Length > 0) settings.LoginPort = int.Parse(args[0]);
            if (args.Length > 1) settings.GamePort = int.Parse(args[1]);
            Engine.RealTimePacing = true;
            Boot.Start(settings);
            Engine.RunFor(2f);
            ConsoleScreen.Print();
            ConsoleScreen.RunRepl();
            return 0;
        }
    }
}
