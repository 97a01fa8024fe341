// Stand-in for Unity's UnityEngine.ResourceManagement: AsyncOperationHandle<T> (completed on the next player-loop frame),
// AsyncOperationStatus, SceneInstance, resource locations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    /// <summary>Shared state of one operation (the handles are views of it).</summary>
    internal sealed class OperationState
    {
        public object result;
        public AsyncOperationStatus status;
        public Exception exception;
        public bool done;
        public string debugName;
        public Delegate completed;          // Action<AsyncOperationHandle<T>> or Action<AsyncOperationHandle>
        public Action<AsyncOperationHandle> completedUntyped;
        public readonly TaskCompletionSource<object> tcs = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        public Func<object> typedHandle;    // builds the typed handle for callbacks
        public Action runner;               // completes the operation (posted to the next frame; WaitForCompletion runs it at once)
        public void RunNow() { var r = runner; runner = null; r?.Invoke(); }

        public void Finish(object value, Exception error)
        {
            if (done) return;
            result = value; exception = error;
            status = error == null ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            done = true;
            if (error != null) Debug.LogError($"{error.GetType().Name} : {error.Message}");
            var cb = completed; completed = null;
            if (cb != null) foreach (var d in cb.GetInvocationList()) Call(d);
            var cu = completedUntyped; completedUntyped = null;
            if (cu != null) foreach (Action<AsyncOperationHandle> d in cu.GetInvocationList()) Call(d);
            tcs.TrySetResult(value);
        }

        public void Call(Delegate d)
        {
            try
            {
                if (d is Action<AsyncOperationHandle> u) u(new AsyncOperationHandle(this));
                else d.DynamicInvoke(typedHandle());
            }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>Handle of an asset operation. Completes on the next frame of the player loop; a Completed handler added after
    /// completion runs at once. Usable as a coroutine yield instruction.</summary>
    public struct AsyncOperationHandle<TObject> : IEnumerator, IEquatable<AsyncOperationHandle<TObject>>
    {
        readonly OperationState op;
        internal AsyncOperationHandle(OperationState state) { op = state; if (op != null) { var s = op; op.typedHandle = () => new AsyncOperationHandle<TObject>(s); } }

        /// <summary>Creates a handle that completes with the value computed by produce() on the next frame (an exception fails it).</summary>
        internal static AsyncOperationHandle<TObject> Run(string name, Func<TObject> produce)
        {
            var s = new OperationState { debugName = name };
            var h = new AsyncOperationHandle<TObject>(s);
            s.runner = () =>
            {
                TObject v = default; Exception err = null;
                try { v = produce(); } catch (Exception e) { err = e; }
                s.Finish(v, err);
            };
            Engine.Post(s.RunNow);
            return h;
        }

        /// <summary>
        /// A handle without an operation silently drops the handler, whereas Unity throws when an
        /// invalid handle is used.
        /// </summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { if (op == null || value == null) return; if (op.done) op.Call(value); else op.completed = Delegate.Combine(op.completed, value); }
            remove { if (op != null) op.completed = Delegate.Remove(op.completed, value); }
        }

        /// <summary>
        /// On a default handle, Result and Status give default values and Task completes with
        /// default, where Unity throws. Result is also default while the operation runs or after it
        /// has failed.
        /// </summary>
        public TObject Result => op != null && op.result is TObject t ? t : default;
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public bool IsDone => op == null || op.done;
        /// <summary>
        /// Only 0 or 1 is ever reported, with no progress in between, because the work runs in one
        /// step on the next frame.
        /// </summary>
        public float PercentComplete => IsDone ? 1f : 0f;
        public Task<TObject> Task
        {
            get
            {
                if (op == null) return System.Threading.Tasks.Task.FromResult(default(TObject));
                var s = op;
                return s.tcs.Task.ContinueWith(t => t.Result is TObject v ? v : default, TaskContinuationOptions.ExecuteSynchronously);
            }
        }
        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> h) => new AsyncOperationHandle(h.op);

        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => !IsDone;
        void IEnumerator.Reset() { }
        public bool Equals(AsyncOperationHandle<TObject> other) => op == other.op;
        public override bool Equals(object o) => o is AsyncOperationHandle<TObject> h && Equals(h);
        public override int GetHashCode() => op?.GetHashCode() ?? 0;
    }

    public struct AsyncOperationHandle : IEnumerator, IEquatable<AsyncOperationHandle>
    {
        readonly OperationState op;
        internal AsyncOperationHandle(OperationState state) { op = state; }
        public AsyncOperationStatus Status => op?.status ?? AsyncOperationStatus.None;
        public Exception OperationException => op?.exception;
        public bool IsDone => op == null || op.done;
        public float PercentComplete => IsDone ? 1f : 0f;
        object IEnumerator.Current => null;
        bool IEnumerator.MoveNext() => !IsDone;
        void IEnumerator.Reset() { }
        public bool Equals(AsyncOperationHandle other) => op == other.op;
        public override bool Equals(object o) => o is AsyncOperationHandle h && Equals(h);
        public override int GetHashCode() => op?.GetHashCode() ?? 0;
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        internal Scene scene;
        public Scene Scene => scene;
        public override int GetHashCode() => scene.GetHashCode();
        public override bool Equals(object obj) => obj is SceneInstance s && s.scene == scene;
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
}

namespace UnityEngine.ResourceManagement.Exceptions
{
}
