// Stand-in for Unity's UnityEngine.Application, SystemInfo, Screen and related enums.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Func<bool> wantsToQuit;
        public static event Action<bool> focusChanged;
        public static event Action lowMemory;

        internal static void RaiseLog(string text, string stack, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(text, stack, type);
            if (Engine.IsMainThread) logMessageReceived?.Invoke(text, stack, type);
        }

        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isFocused => true;
        public static bool runInBackground { get; set; } = true;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion => "2021.3.0f1 (stand-in)";
        public static string productName { get; set; } = "ZalreRen";
        public static string companyName { get; set; } = "ZalreRen";
        public static string identifier { get; set; } = "com.zalreren.client";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int backgroundLoadingPriority { get; set; }

        static string Under(string name, bool create)
        {
            var p = Path.Combine(Directory.GetCurrentDirectory(), name);
            if (create) Directory.CreateDirectory(p);
            return p.Replace('\\', '/');
        }
        /// <summary>Folders under the current directory: PersistentData and TemporaryCache (created when asked for),
        /// StreamingAssets and GameData (read-only in Unity: not created).</summary>
        public static string persistentDataPath => Under("PersistentData", true);
        public static string streamingAssetsPath => Under("StreamingAssets", false);
        public static string dataPath => Under("GameData", false);
        public static string temporaryCachePath => Under("TemporaryCache", true);
        public static string consoleLogPath => "";

        public static void Quit() => Quit(0);
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null) foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return;
            foreach (var mb in Object.FindObjectsOfType<MonoBehaviour>(true)) Messages.Call(mb, "OnApplicationQuit");
            quitting?.Invoke();
            Engine.QuitRequested = true;
            ExitCode = exitCode;
        }
        public static int ExitCode { get; private set; }
        public static void OpenURL(string url) => Debug.Log($"[Application] OpenURL {url}");
        public static bool CanStreamedLevelBeLoaded(string levelName) => SceneManagement.SceneRegistry.IsRegistered(levelName);
        public static bool HasUserAuthorization(UserAuthorization mode) => false;
        internal static void RaiseFocus(bool f) => focusChanged?.Invoke(f);
        internal static void RaiseLowMemory() => lowMemory?.Invoke();
    }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class SystemInfo
    {
        static string id;
        /// <summary>A stable id: ZALREREN_DEVICE_ID from the environment, or one derived from machine and user name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null) return id;
                id = Environment.GetEnvironmentVariable("ZALREREN_DEVICE_ID");
                if (string.IsNullOrEmpty(id))
                {
                    using var md5 = System.Security.Cryptography.MD5.Create();
                    var h = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    id = BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
                }
                return id;
            }
            set => id = value;
        }
        public static string deviceModel => "StandIn";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 8192;
        public static int processorCount => Environment.ProcessorCount;
        public static string graphicsDeviceName => "None";
        public static int graphicsMemorySize => 0;
        public const string unsupportedIdentifier = "n/a";
    }

    public struct Resolution
    {
        public int width, height;
        public int refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 96f;
        public static bool fullScreen { get; set; }
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        public static void SetResolution(int w, int h, FullScreenMode mode) { width = w; height = h; fullScreenMode = mode; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
}
