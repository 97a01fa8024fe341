// Stand-in for Unity's UnityEngine.AsyncOperation (scene loads, resource requests): completed by the player loop.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> completedHandlers;
        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        /// <summary>
        /// Never read here; in Unity, false holds a scene load at 0.9 progress.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;

        internal void Complete()
        {
            if (isDone) return;
            progress = 1f; isDone = true;
            var h = completedHandlers; completedHandlers = null;
            if (h != null) foreach (Action<AsyncOperation> d in h.GetInvocationList())
                try { d(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
