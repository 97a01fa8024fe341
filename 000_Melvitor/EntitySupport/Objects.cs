using System;

namespace Melvitor
{
    /// <summary>
    /// An object with a numeric id and a name; disposing it destroys it.
    /// </summary>
    public abstract class ObjectWithId : IDisposable
    {
        /// <summary>
        /// The object's id.
        /// </summary>
        public abstract long Id { get; }

        /// <summary>
        /// The object's name, as the subclass stores it.
        /// </summary>
        public string Name
        {
            get => GetName();
            set => SetName(value);
        }

        protected abstract string GetName();

        protected abstract void SetName(string name);

        /// <summary>
        /// Ends the object's life.
        /// </summary>
        protected virtual void Destroy()
        {
        }

        public void Dispose() => Destroy();
    }
}

namespace Melvitor.Sync
{
    /// <summary>
    /// A long-lived object with a start and stop life cycle; disposing it destroys it.
    /// </summary>
    public abstract class SystemObject : IDisposable
    {
        /// <summary>
        /// Whether the object runs.
        /// </summary>
        public abstract bool IsStarted { get; }

        public abstract void Start();

        public abstract void Stop();

        /// <summary>
        /// Ends the object's life.
        /// </summary>
        protected virtual void Destroy()
        {
        }

        public void Dispose() => Destroy();
    }
}
