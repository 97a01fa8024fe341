// Stand-in for Unity's UnityEngine.Debug and its logger: messages go to the console (and Application.logMessageReceived).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum LogOption { None = 0, NoStacktrace = 1 }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(LogType logType, object message);
    }

    public sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        /// <summary>Where messages are written; default Console.Out (errors and exceptions to Console.Error).</summary>
        public System.IO.TextWriter writer { get; set; }

        public bool IsLogTypeAllowed(LogType t) => logEnabled && (t == LogType.Exception || t <= filterLogType);

        public void Log(LogType logType, object message)
        {
            string text = message is null ? "Null" : message.ToString();
            // Handlers are told before the filter below, so they also get messages that logEnabled
            // or filterLogType hold back, which Unity's logger drops before any callback. Only
            // exceptions carry a stack trace, and it is the stack of this call, not the
            // exception's own; Unity passes the exception's trace.
            Application.RaiseLog(text, logType == LogType.Exception ? Environment.StackTrace : "", logType);
            if (!IsLogTypeAllowed(logType)) return;
            var w = writer ?? (logType == LogType.Error || logType == LogType.Exception || logType == LogType.Assert ? Console.Error : Console.Out);
            string prefix = logType switch { LogType.Warning => "[Warning] ", LogType.Error => "[Error] ", LogType.Exception => "[Exception] ", LogType.Assert => "[Assert] ", _ => "" };
            lock (this) w.WriteLine(prefix + text);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();

        public static void Log(object message) => unityLogger.Log(LogType.Log, message);
        /// <summary>
        /// The context object is dropped; in Unity it only links the console entry to that object,
        /// so the text is the same.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogFormat(Object context, string format, params object[] args) => Log(string.Format(format, args));
        public static void LogFormat(LogType logType, LogOption logOptions, Object context, string format, params object[] args) => unityLogger.Log(logType, string.Format(format, args));
        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => unityLogger.Log(LogType.Error, message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogErrorFormat(Object context, string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => unityLogger.Log(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
