using System;
using System.Collections.Generic;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using UnityEngine;

namespace Melvitor.UnityRex
{
    /// <summary>
    /// Builds an object of T for a target and a name.
    /// </summary>
    public delegate T RexAssembleDelegate<T>(object target, string name);

    /// <summary>
    /// A MonoBehaviour joined to the application's <see cref="RexMapper"/>: it finds services with
    /// Get, offers its own with Provide/ProvideHandler/ProvideProducer, and keeps its listener
    /// handles in <see cref="Listeners"/>. What it provided is withdrawn when it is destroyed; a
    /// handler it provides for a type replaces the one it provided for that type before.
    /// </summary>
    public class RexBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Listener handles; disposed when the behaviour is destroyed.
        /// </summary>
        public DisposeCollector Listeners;

        /// <summary>
        /// Listener handles of inline (child) views.
        /// </summary>
        public DisposeCollector ListenersInline;

        readonly List<IRexHandle> _provided = new List<IRexHandle>();
        readonly Dictionary<Type, IRexHandle> _handlers = new Dictionary<Type, IRexHandle>();

        public RexMapper Mapper => RexMapper.Global;

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
            Listeners?.Dispose();
            ListenersInline?.Dispose();
            foreach (var handle in _provided)
                handle.Dispose();
            _provided.Clear();
            _handlers.Clear();
        }

        /// <summary>
        /// The object that provides T, or null.
        /// </summary>
        public T Get<T>() => Mapper.Get<T>();

        public IRexHandle Provide<T>(T value) => Keep(Mapper.Provide(value));

        public IRexHandle ProvideHandler<T>(Action<T> handler) => KeepHandler<T>(Mapper.ProvideHandler(handler));

        public IRexHandle ProvideHandler<T>(IRexHandler<T> handler) => KeepHandler<T>(Mapper.ProvideHandler(handler));

        public IRexHandle ProvideProducer<T>(Func<string, T> producer, Func<string, bool> accepts) => Keep(Mapper.ProvideProducer(producer, accepts));

        public IRexHandle ProvideAssembler<T>(RexAssembleDelegate<T> assembler) => Keep(Mapper.ProvideAssembler<T>((target, name) => assembler(target, name)));

        /// <summary>
        /// An object of T made by a provided producer, or the default when none makes it.
        /// </summary>
        public T Produce<T>(string name) => Mapper.Produce<T>(name);

        public T Assemble<T>(object target, string name) => Mapper.Assemble<T>(target, name);

        /// <summary>
        /// Sends the value to the handlers provided for T.
        /// </summary>
        public bool Handle<T>(T value) => Mapper.Handle(value);

        protected IRexHandle Keep(IRexHandle handle)
        {
            _provided.Add(handle);
            return handle;
        }

        // A panel provides its handlers each time it opens: the earlier one of the type is withdrawn.
        IRexHandle KeepHandler<T>(IRexHandle handle)
        {
            if (_handlers.TryGetValue(typeof(T), out var earlier))
            {
                earlier.Dispose();
                _provided.Remove(earlier);
            }
            _handlers[typeof(T)] = handle;
            return Keep(handle);
        }
    }

    /// <summary>
    /// A view: shows something and clears it again.
    /// </summary>
    public class ViewBehaviour : RexBehaviour
    {
        /// <summary>
        /// Redraws the view from its data.
        /// </summary>
        public virtual void UpdateDisplay()
        {
        }

        /// <summary>
        /// Empties the view.
        /// </summary>
        public virtual void ClearDisplay()
        {
        }
    }

    /// <summary>
    /// A view of one data object: SetData stores it and redraws, null clears the view.
    /// </summary>
    public class ViewBehaviour<T> : ViewBehaviour
    {
        public T DisplayedData { get; protected set; }

        public virtual void SetData(T displayedData)
        {
            DisplayedData = displayedData;
            if (displayedData == null)
                ClearDisplay();
            else
                UpdateDisplay();
        }
    }

    /// <summary>
    /// A subsystem of the application: wakes with the application object (OnSystemAwake), starts
    /// before the first frame (OnSystemStart) and hears when the game data is reloaded.
    /// </summary>
    public class RexSubSystem : RexBehaviour
    {
        bool _awake;
        bool _started;

        protected override void Awake()
        {
            base.Awake();
            SystemAwake();
        }

        protected virtual void Start()
        {
            SystemStart();
        }

        internal void SystemAwake()
        {
            if (_awake) return;
            _awake = true;
            DataStorage.Reloaded += OnDataReloadedInternal;
            // Every subsystem can be found under its own type.
            Keep(Mapper.Provide(GetType(), this));
            OnSystemAwake();
        }

        internal void SystemStart()
        {
            if (_started) return;
            _started = true;
            OnSystemStart();
        }

        void OnDataReloadedInternal() => OnDataReloaded();

        protected virtual void OnSystemAwake()
        {
        }

        protected virtual void OnSystemStart()
        {
        }

        /// <summary>
        /// Called after DataStorage loaded or cleared its data with notification.
        /// </summary>
        protected virtual void OnDataReloaded()
        {
        }

        protected override void OnDestroy()
        {
            DataStorage.Reloaded -= OnDataReloadedInternal;
            base.OnDestroy();
        }
    }
}
