using System;
using System.Collections.Concurrent;
using Melvitor.Rex;
using UnityEngine;

namespace Melvitor.UnityRex
{
    /// <summary>
    /// The application object: registers the model types when it wakes, then every frame runs the
    /// actions queued from other threads (network replies, pushes) and once a second raises
    /// <see cref="UpdateActionSec"/>. Its subsystems are the RexSubSystem components on the same
    /// object and its children.
    /// </summary>
    public class UnityRexApplication : MonoBehaviour
    {
        /// <summary>
        /// Raised once a second of game time.
        /// </summary>
        public static readonly RexAction UpdateActionSec = new RexAction(RexTree.Global, "UnityRexApplication.UpdateActionSec");

        public static UnityRexApplication Instance { get; private set; }

        float _secondTimer;

        protected virtual void Awake()
        {
            Instance = this;
            ObjectType.InitializeAll();
            DontDestroyOnLoad(gameObject);
        }

        protected virtual void Update()
        {
            QueuedAction.Execute();
            _secondTimer += Time.deltaTime;
            while (_secondTimer >= 1f)
            {
                _secondTimer -= 1f;
                UpdateActionSec.Invoke();
            }
        }

        protected virtual void LateUpdate()
        {
            QueuedAction.Execute();
        }

        protected virtual void OnDestroy()
        {
            if (Instance == this)
                Instance = null;
        }
    }

    /// <summary>
    /// The device log: lines written from any thread are printed on the main thread.
    /// </summary>
    public class UnityRexDevice
    {
        static readonly Lazy<UnityRexDevice> _instance = new Lazy<UnityRexDevice>(() => new UnityRexDevice());
        readonly ConcurrentQueue<(LogMessageType type, string message)> _logs = new ConcurrentQueue<(LogMessageType, string)>();

        public static UnityRexDevice Instance => _instance.Value;

        /// <summary>
        /// Lines below this level are dropped.
        /// </summary>
        public LogMessageType MinLevel { get; set; } = LogMessageType.Info;

        public void AddLogByThread(LogMessageType type, string message)
        {
            if (type >= MinLevel)
                _logs.Enqueue((type, message));
        }

        /// <summary>
        /// Prints the queued lines through the engine's log.
        /// </summary>
        public void PrintLogs()
        {
            while (_logs.TryDequeue(out var log))
            {
                switch (log.type)
                {
                    case LogMessageType.Error: Debug.LogError(log.message); break;
                    case LogMessageType.Warning: Debug.LogWarning(log.message); break;
                    default: Debug.Log(log.message); break;
                }
            }
        }
    }
}
