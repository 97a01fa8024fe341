// Stand-in for Unity's coroutine machinery: Coroutine, YieldInstruction, WaitForSeconds and friends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    /// <summary>A running coroutine: a stack of enumerators resumed by the player loop according to what they yield.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Until, EndOfFrame, Condition, Other }
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Wait wait;
        internal int suspendedFrame;
        internal double resumeAt;
        internal Func<bool> condition;
        internal bool done;
        bool running;
        List<Coroutine> waiters;   // coroutines that yielded this one; resumed as soon as it ends (as in Unity)

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner; root = routine;
            stack.Push(routine);
            var n = routine.GetType().Name;           // compiler names iterators "<Method>d__N"
            if (n.StartsWith("<") && n.IndexOf('>') > 1) methodName = n.Substring(1, n.IndexOf('>') - 1);
            Engine.AddCoroutine(this);
        }

        internal void Stop()
        {
            if (done) return;
            done = true;
            owner?.coroutines.Remove(this);
        }

        void Finish()
        {
            Stop();
            var w = waiters; waiters = null;
            if (w != null) foreach (var c in w) if (!c.done && !c.running && (c.owner == null || c.owner.gameObjectRef.LiveInHierarchy)) c.Resume();
        }

        internal bool IsDue(int frame, bool endOfFrame)
        {
            if (done || running) return false;
            switch (wait)
            {
                case Wait.EndOfFrame: return endOfFrame;
                case Wait.NextFrame: return !endOfFrame && suspendedFrame < frame;
                case Wait.Until: return !endOfFrame && suspendedFrame < frame && Time.timeAsDouble >= resumeAt;
                case Wait.Condition:
                    if (endOfFrame || suspendedFrame >= frame) return false;
                    try { return condition(); } catch (Exception e) { Debug.LogException(e); Stop(); return false; }
                default: return false;
            }
        }

        internal void Resume()
        {
            if (done) return;
            running = true;
            try
            {
                while (true)
                {
                    var top = stack.Peek();
                    bool moved;
                    try { moved = top.MoveNext(); }
                    catch (Exception e) { Debug.LogException(e, owner); Stop(); return; }
                    if (done) return;
                    if (!moved)
                    {
                        stack.Pop();
                        if (stack.Count == 0) { Finish(); return; }
                        continue;
                    }
                    if (top is CustomYieldInstruction cyi0) { Suspend(Wait.NextFrame); return; } // still waiting
                    var y = top.Current;
                    switch (y)
                    {
                        case null: Suspend(Wait.NextFrame); return;
                        case WaitForSeconds w: resumeAt = Time.timeAsDouble + w.seconds; Suspend(Wait.Until); return;
                        case WaitForEndOfFrame _: Suspend(Wait.EndOfFrame); return;
                        case Coroutine c:
                            if (c.done) { Suspend(Wait.NextFrame); return; }
                            (c.waiters ??= new List<Coroutine>()).Add(this);
                            condition = () => c.done; Suspend(Wait.Condition); return;
                        case AsyncOperation op: condition = () => op.isDone; Suspend(Wait.Condition); return;
                        case CustomYieldInstruction cyi:
                            if (cyi.keepWaiting) { stack.Push(cyi); Suspend(Wait.NextFrame); return; }
                            continue;
                        case IEnumerator nested: stack.Push(nested); continue;
                        // Unity's player loop does not wait on a Task; it treats it like any
                        // unknown value and resumes the next frame. Here the coroutine waits until
                        // the task completes.
                        case System.Threading.Tasks.Task t: condition = () => t.IsCompleted; Suspend(Wait.Condition); return;
                        // WaitForFixedUpdate lands here too and resumes on the next frame; Unity
                        // resumes it after the next fixed-step physics update.
                        default: Suspend(Wait.NextFrame); return;
                    }
                }
            }
            finally { running = false; }
        }

        void Suspend(Wait w) { wait = w; suspendedFrame = Time.frameCount; }
    }
}
