using System;

namespace Melvitor
{
    /// <summary>
    /// What an entity log entry is about.
    /// </summary>
    public enum EntityActionTypes
    {
        /// <summary>
        /// Written by an entity logic.
        /// </summary>
        Logic,
    }

    /// <summary>
    /// The framework's log: debug and info lines go to standard output, warnings and errors to
    /// standard error, each with its level.
    /// </summary>
    public static class Logs
    {
        static readonly object _lock = new object();

        public static void LogDebug(object message) => Write(LogMessageType.Debug, message?.ToString());

        public static void LogInfo(object message) => Write(LogMessageType.Info, message?.ToString());

        public static void LogWarning(object message) => Write(LogMessageType.Warning, message?.ToString());

        public static void LogError(object message) => Write(LogMessageType.Error, message?.ToString());

        public static void LogError(Exception error) => Write(LogMessageType.Error, error?.ToString());

        /// <summary>
        /// A line about one entity of one entity manager, e.g.
        /// "[Logic] manager 1 entity [10001]Player: moved".
        /// </summary>
        public static void AddEntityLog(long managerId, long entityId, string entityName, EntityActionTypes actionType, LogMessageType messageType, string message)
        {
            var name = string.IsNullOrEmpty(entityName) ? "" : entityName;
            Write(messageType, $"[{actionType}] manager {managerId} entity [{entityId}]{name}: {message}");
        }

        static void Write(LogMessageType type, string message)
        {
            var line = $"[{type}] {message}";
            lock (_lock)
            {
                if (type >= LogMessageType.Warning)
                    Console.Error.WriteLine(line);
                else
                    Console.Out.WriteLine(line);
            }
        }
    }
}
