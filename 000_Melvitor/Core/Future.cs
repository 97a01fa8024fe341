using System;
using System.Collections.Generic;

namespace Melvitor
{
    /// <summary>
    /// The result of an operation that completes later, with a value or an error.
    /// </summary>
    public interface IFuture<T>
    {
        bool IsDone { get; }
        T Result { get; }
        ErrorResult Error { get; }
        IFuture<T> OnResult(Action<T> callback);
        IFuture<T> OnError(Action<ErrorResult> callback);
    }

    /// <summary>
    /// A future completed once by <see cref="SetResult"/> or <see cref="SetError"/>; later calls
    /// are ignored. A callback added after completion runs at once.
    /// </summary>
    public class Future<T> : IFuture<T>
    {
        readonly object _lock = new object();
        List<Action<T>> _onResult = new List<Action<T>>();
        List<Action<ErrorResult>> _onError = new List<Action<ErrorResult>>();

        public bool IsDone { get; private set; }
        public bool IsError => Error != null;
        public T Result { get; private set; }
        public ErrorResult Error { get; private set; }

        public Future<T> OnResult(Action<T> callback)
        {
            bool runNow;
            lock (_lock)
            {
                runNow = IsDone;
                if (!runNow) _onResult.Add(callback);
            }
            if (runNow && Error == null)
                callback(Result);
            return this;
        }

        public Future<T> OnError(Action<ErrorResult> callback)
        {
            bool runNow;
            lock (_lock)
            {
                runNow = IsDone;
                if (!runNow) _onError.Add(callback);
            }
            if (runNow && Error != null)
                callback(Error);
            return this;
        }

        IFuture<T> IFuture<T>.OnResult(Action<T> callback) => OnResult(callback);
        IFuture<T> IFuture<T>.OnError(Action<ErrorResult> callback) => OnError(callback);

        /// <summary>
        /// Completes with a value; false when the future was already done.
        /// </summary>
        public bool SetResult(T result)
        {
            List<Action<T>> callbacks;
            lock (_lock)
            {
                if (IsDone) return false;
                IsDone = true;
                Result = result;
                callbacks = _onResult;
                _onResult = null;
                _onError = null;
            }
            foreach (var callback in callbacks)
                callback(result);
            return true;
        }

        /// <summary>
        /// Completes with an error; false when the future was already done.
        /// </summary>
        public bool SetError(ErrorResult error)
        {
            List<Action<ErrorResult>> callbacks;
            lock (_lock)
            {
                if (IsDone) return false;
                IsDone = true;
                Error = error ?? new ErrorResult();
                callbacks = _onError;
                _onResult = null;
                _onError = null;
            }
            foreach (var callback in callbacks)
                callback(Error);
            return true;
        }
    }

    /// <summary>
    /// The reply of a request that returns nothing.
    /// </summary>
    public class EmptyResult
    {
        public static readonly EmptyResult Empty = new EmptyResult();
    }

    /// <summary>
    /// The error a request or an operation ends with.
    /// </summary>
    public class ErrorResult
    {
        public string StatusCode;
        public string Message;

        /// <summary>
        /// Where the error came from (a request type, a subsystem).
        /// </summary>
        public string Location;

        public override string ToString() => string.IsNullOrEmpty(Message) ? StatusCode : $"{StatusCode}: {Message}";
    }

    /// <summary>
    /// Framework status codes carried in <see cref="ErrorResult.StatusCode"/>.
    /// </summary>
    public enum StatusCodes
    {
        Ok = 0,
        // The game publishes (int)NetworkError as Rexes.NetworkError and shows its wait panel on 1.
        NetworkError = 1,
        InProgress = 2,
        CancelledByUser = 3,
        Error = 4,
        Timeout = 5,
        NotConnected = 6,
        ServerError = 7,
        NotFound = 8,
    }

    /// <summary>
    /// Actions queued from any thread and run on the main thread when the application loop calls
    /// <see cref="Execute"/>.
    /// </summary>
    public static class QueuedAction
    {
        static readonly Queue<Action> _queue = new Queue<Action>();
        static readonly object _lock = new object();

        public static int Count
        {
            get { lock (_lock) return _queue.Count; }
        }

        public static void Do(Action action)
        {
            if (action == null) return;
            lock (_lock)
                _queue.Enqueue(action);
        }

        /// <summary>
        /// Runs the actions queued so far, in order; actions they queue run on the next call.
        /// </summary>
        public static void Execute()
        {
            int count;
            lock (_lock)
                count = _queue.Count;
            for (int i = 0; i < count; i++)
            {
                Action action;
                lock (_lock)
                    action = _queue.Dequeue();
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // As the engine does: a failing action is logged and the loop goes on.
                    Console.Error.WriteLine(e);
                }
            }
        }
    }
}
