using System;

namespace Melvitor
{
    /// <summary>
    /// The framework's log: debug, error and typed messages, written to the console (errors to
    /// standard error) with the message type in front.
    /// </summary>
    public static partial class Logs
    {
        static readonly object _lock = new object();

        /// <summary>
        /// Set to false to drop debug messages.
        /// </summary>
        public static bool DebugEnabled = true;

        /// <summary>
        /// Raised after each message is written, with its type and text.
        /// </summary>
        public static event Action<LogMessageType, string> MessageLogged;

        public static void LogDebug(object message)
        {
            if (!DebugEnabled)
            {
                return;
            }
            AddLog(LogMessageType.Debug, message?.ToString());
        }

        public static void LogInfo(object message)
        {
            AddLog(LogMessageType.Info, message?.ToString());
        }

        public static void LogWarning(object message)
        {
            AddLog(LogMessageType.Warning, message?.ToString());
        }

        public static void LogError(object message)
        {
            AddLog(LogMessageType.Error, message?.ToString());
        }

        /// <summary>
        /// Logs an exception as an error, after the message that says what failed.
        /// </summary>
        public static void LogError(this Exception exception, string message)
        {
            AddLog(LogMessageType.Error, exception == null ? message : message + " " + exception);
        }

        public static void AddLog(LogMessageType type, string message)
        {
            string line = "[" + type + "] " + message;
            lock (_lock)
            {
                if (type == LogMessageType.Error)
                {
                    Console.Error.WriteLine(line);
                }
                else
                {
                    Console.WriteLine(line);
                }
            }
            MessageLogged?.Invoke(type, message);
        }
    }
}
