// Stand-in for Unity's UnityEngine.AsyncOperation (scene loads, resource requests): completed by the player loop.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> completedHandlers;
        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>Added after completion, a handler runs at once (as in Unity).</summary>
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value?.Invoke(this); else completedHandlers += value; }
            remove => completedHandlers -= value;
        }

        internal void Complete()
        {
            if (isDone) return;
            progress = 1f; isDone = true;
            var h = completedHandlers; completedHandlers = null;
            if (h != null) foreach (Action<AsyncOperation> d in h.GetInvocationList())
                try { d(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object result;
        public Object asset => result;
    }
}
