using System;

namespace Melvitor
{
    /// <summary>
    /// Logging called on an exception, as in e.LogError("what failed").
    /// </summary>
    public static class LogExtensions
    {
        /// <summary>
        /// Logs the message and the exception as one error line.
        /// </summary>
        public static void LogError(this Exception exception, string message)
        {
            Logs.LogError(exception == null ? message : message + " " + exception);
        }
    }
}
