// Stand-in for Unity's UnityEngine.Application, SystemInfo, Screen and related enums.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void RaiseLog(string text, string stack, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(text, stack, type);
            if (Engine.IsMainThread) logMessageReceived?.Invoke(text, stack, type);
        }

        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        public static bool isEditor => false;

        static string Under(string name, bool create)
        {
            var p = Path.Combine(Directory.GetCurrentDirectory(), name);
            if (create) Directory.CreateDirectory(p);
            return p.Replace('\\', '/');
        }
        /// <summary>
        /// Points at StreamingAssets under the current working directory, whereas in a Unity player
        /// the folder sits inside the application's data folder.
        /// </summary>
        public static string streamingAssetsPath => Under("StreamingAssets", false);
    }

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
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }
}
