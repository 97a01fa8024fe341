/*
 * Wraps UnityEngine.Debug logging so it can be switched off. Each method fetches the
 * NetworkSubSystem from RexMapper.Global and returns early when its Release flag is set. The Log,
 * LogError, LogFormat and LogWarning methods otherwise forward their arguments unchanged to the
 * matching Debug call. The lookup runs on every call, so a change to Release applies from the next
 * log on.
 */
using ZalreRen.System;
using Melvitor.Rex.Mapping;
using UnityEngine;

namespace ZalreRen.ClientHelper
{
    //记录Debug.Log相关功能的类，实现发布版本中Debug.Log的关闭

    public static class LogHelperClient
    {
        /// <summary>
        /// The context object is passed through to Debug.Log, which links the message to that Unity
        /// object in the editor console. This overload reads Release without a null check, so it
        /// needs a NetworkSubSystem to be registered.
        /// </summary>
        public static void Log(object message, Object context)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.Log(message, context);
        }

        public static void Log(object message)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            // This is the only overload that still logs when no NetworkSubSystem is registered,
            // because a null lookup skips the Release check.
            if (app != null && app.Release)
            {
                return;
            }
            Debug.Log(message);
        }

        public static void LogAssertion(object message, Object context)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
        }

        public static void LogAssertion(object message)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
        }

        public static void LogAssertionFormat(Object context, string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
        }

        public static void LogAssertionFormat(string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
        }

        /// <summary>
        /// Error messages are suppressed under Release in the same way as plain logs.
        /// </summary>
        public static void LogError(object message)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogError(message);
        }

        public static void LogError(object message, Object context)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogError(message, context);
        }

        /// <summary>
        /// The params array is forwarded as given and formatted by string.Format rules. For
        /// example, format "{0}/{1}" with arguments 3 and 5 logs 3/5.
        /// </summary>
        public static void LogErrorFormat(string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogErrorFormat(format, args);
        }

        public static void LogErrorFormat(Object context, string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogErrorFormat(context, format, args);
        }

        public static void LogFormat(Object context, string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogFormat(context, format, args);
        }

        /// <summary>
        /// Lets the caller choose the log type and the stack trace option. For example,
        /// LogOption.NoStacktrace logs without a stack trace.
        /// </summary>
        public static void LogFormat(LogType logType, LogOption logOptions, Object context, string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogFormat(logType, logOptions, context, format, args);
        }

        public static void LogFormat(string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogFormat(format, args);
        }

        /// <summary>
        /// Warnings follow the same Release switch and keep the link to the given Unity object.
        /// </summary>
        public static void LogWarning(object message, Object context)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogWarning(message, context);
        }

        public static void LogWarning(object message)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogWarning(message);
        }

        public static void LogWarningFormat(Object context, string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogWarningFormat(context, format, args);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            var app = RexMapper.Global.Get<NetworkSubSystem>();
            if (app.Release)
            {
                return;
            }
            Debug.LogWarningFormat(format, args);
        }
    }
}
