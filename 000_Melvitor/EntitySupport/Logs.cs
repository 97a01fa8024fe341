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
    public static partial class Logs
    {
        /// <summary>
        /// A line about one entity of one entity manager, e.g.
        /// "[Logic] manager 1 entity [10001]Player: moved".
        /// </summary>
        public static void AddEntityLog(long managerId, long entityId, string entityName, EntityActionTypes actionType, LogMessageType messageType, string message)
        {
            var name = string.IsNullOrEmpty(entityName) ? "" : entityName;
            AddLog(messageType, $"[{actionType}] manager {managerId} entity [{entityId}]{name}: {message}");
        }
    }
}
